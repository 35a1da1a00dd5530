/*
 * Holds the game's models in one array of 175 slots, fills fixed slots in numbered blocks and
 * slots 1 to 4 once per mission, and draws a slot by index with a scale, a rotation and a
 * translation. LoadModelData is called once per block, and DrawModel uses the custom effect, which
 * only exists after block 6 has loaded. DrawModel2 and DrawModelOverride use each mesh's own
 * BasicEffect instead. All three draw methods share one bone-transform buffer and leave their
 * settings on the models' effects, so one draw can change how the next one looks. GetmodelBB reads
 * raw vertex bytes to build an axis-aligned box.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace ModelManagerClass
{
    public class ModelManager
    {
        /// <summary>
        /// Indexed by slot number. Slots that no load fills stay null, and every draw method
        /// returns without drawing for a null slot. Slot 0 and ranges such as 5 to 63 are never
        /// filled by this class.
        /// </summary>
        public Model[] myModel;

        /// <summary>
        /// Gives slot numbers a name so callers can index myModel: (int)MODEL.PLAYERSPLASH is 142,
        /// the slot that block 5 fills.
        /// </summary>
        public enum MODEL
        {
            // The game logo of slot 142, drawn over the menu scene.
            PLAYERSPLASH = 142,
        }
        /// <summary>
        /// Assigned only by block 6 of LoadModelData. DrawModel dereferences it at once, so calling
        /// DrawModel before that block has loaded throws a NullReferenceException.
        /// </summary>
        Effect simpleEffect;
        /// <summary>
        /// Scratch buffer that every draw call overwrites with the current model's absolute bone
        /// transforms, so its contents are valid only during one call. It must have at least as
        /// many entries as the drawn model has bones.
        /// </summary>
        Matrix[] transforms = new Matrix[10000];

        public ModelManager()
        {
            // Slot 163 is the highest one filled, so slots 164 to 174 stay null.
            myModel = new Model[175];
        }

        ///<summary>
        ///Used when launching game
        /// </summary>
        public void LoadModelData(
            Microsoft.Xna.Framework.Content.ContentManager contentman, int block)
        {
            // Each block value from 0 to 6 fills its own range of slots, and any other value loads
            // nothing. Loading the same block again gets the instances ContentManager has cached
            // under those asset names.
            if (block == 0)
            {
                myModel[64] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\light_ship");
                myModel[65] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\light_ship2");
                myModel[66] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\light_sub");
                myModel[67] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\turret_med");
                myModel[68] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\crate");
                myModel[69] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\behemoth");
                myModel[70] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\scout");
                myModel[71] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\mammoth");
                myModel[72] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\buoy");
                myModel[73] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\mine");
            }
            if (block == 1)
            {
                myModel[77] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\copter");
                myModel[78] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\helipad");
                myModel[79] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\bomber");
                myModel[80] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\ribbon_border");
                myModel[82] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\objective_star");
                myModel[84] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\bomb");
                myModel[85] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\fighter");
            }
            if (block == 2)
            {
                myModel[86] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\heavy_bomber");
                myModel[87] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\med_tank");
                myModel[88] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\ship1");
                myModel[89] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\ship2");
                myModel[90] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\ship3");
                myModel[91] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\ship4");
                myModel[93] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\shieldbonus");
                myModel[94] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\3x");
                // Slots 94, 95 and 96 all name the same asset. ContentManager caches by name, so
                // they hold one Model object, and effect changes made while drawing one slot show
                // up in the other two.
                myModel[95] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\3x");
                myModel[96] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\3x");
            }
            if (block == 3)
            {
                myModel[100] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\bld_1");
                myModel[101] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_2");
                myModel[102] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_3");
                myModel[103] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_4");
                myModel[104] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_5");
                myModel[105] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_6");
                myModel[106] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_7");
                myModel[107] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_8");
                myModel[108] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_9");
                myModel[109] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_10");
                myModel[110] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                     "Content\\Models\\bld_11");
            }
            if (block == 4)
            {
                // Slots 128 to 134 hold one model per letter. Each is drawn by its slot number
                // like any other model.
                myModel[128] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\g");
                myModel[129] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\a");
                myModel[130] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\m");
                myModel[131] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\e");
                myModel[132] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\o");
                myModel[133] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\v");
                myModel[134] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\r");
            }
            if (block == 5)
            {
                myModel[135] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\play");
                myModel[136] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\achievements");
                myModel[137] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\help");
                myModel[138] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\returntoarcade");
                myModel[139] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\menubar_select");
                myModel[140] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\mission_briefing");
                myModel[141] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\mission_briefing_box");
                myModel[142] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\gamelogo");
                myModel[143] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\mission_briefing_box2");
                myModel[144] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\help_title");
                myModel[145] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\easy");
                myModel[146] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\medium");
                myModel[147] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\hard");
            }
            if (block == 6)
            {
                myModel[153] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\Mission_results");
                myModel[154] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\gametype");
                myModel[155] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\type_standard");
                myModel[156] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\type_sandbox");
                myModel[157] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\type_rankchallenge");
                myModel[158] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\type_multiplayer");
                myModel[159] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\wpn_purchase");
                myModel[160] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\wpn_buy_lbutton");
                myModel[161] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\wpn_buy_rbutton");
                myModel[162] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\hvy_tank");
                myModel[163] = contentman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                    "Content\\Models\\lt_tank");

                // The custom effect is loaded with the last block. It supplies the "TV" technique
                // and the "viewProjection", "world" and "objectTexture" parameters that DrawModel
                // reads by name.
                simpleEffect = contentman.Load<Effect>("Content\\Fx\\test");
            }
        }

        /// <summary>
        /// Used to load mission data
        /// </summary>
        public void LoadMissionData(
            Microsoft.Xna.Framework.Content.ContentManager missionman, int missionnumber)
        {
            // Asset names count from 1 while missionnumber counts from 0: missionnumber 0 loads
            // "Content\\Models\\mission1_placements", and likewise the _detail, _trees and _trunks
            // assets into slots 2 to 4.
            myModel[1] = missionman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                   "Content\\Models\\mission" + (missionnumber + 1).ToString() + "_placements");
            myModel[2] = missionman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                  "Content\\Models\\mission" + (missionnumber + 1).ToString() + "_detail");
            myModel[3] = missionman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                  "Content\\Models\\mission" + (missionnumber + 1).ToString() + "_trees");
            myModel[4] = missionman.Load<Microsoft.Xna.Framework.Graphics.Model>(
                  "Content\\Models\\mission" + (missionnumber + 1).ToString() + "_trunks");
        }

        ///<summary>
        ///Used to unload mission data
        /// </summary>
        public void UnloadMissionData(
            Microsoft.Xna.Framework.Content.ContentManager missionman)
        {
            // Unload releases every asset this manager loaded, and slots 1 to 4 keep their
            // references afterwards. If the same manager was passed to LoadModelData, those block
            // models are released too.
            missionman.Unload();
        }

        ///<summary>
        ///Draws a model without my seamless effect used for testing purposes
        /// </summary>
        public void DrawModel2(
            int index, Vector3 trans, Vector3 rot, Vector3 scale,
            float aspectRatio, CameraClass.Camera camera,
            GraphicsDeviceManager graphics, float alpha)
        {
            Matrix view = camera.view;
            Matrix projection = camera.projection;

            // An empty slot draws nothing, and the camera matrices read above are simply dropped.
            if (myModel[index] == null) { return; }
            myModel[index].CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in myModel[index].Meshes)
            {
                // Under XNA's row-vector convention the product applies from left to right: bone
                // transform, scale, then X, Y and Z rotation, then translation. For example, with
                // scale 2, rot.Y 90 and trans (0,0,10), the local point (1,0,0) becomes (2,0,0),
                // then (0,0,-2), then (0,0,8).
                Matrix worldMatrix = transforms[mesh.ParentBone.Index];
                worldMatrix *= Matrix.CreateScale(scale);
                // This method takes rot in degrees and converts it here, whereas DrawModel passes
                // rot straight through as radians.
                worldMatrix *= Matrix.CreateRotationX(MathHelper.ToRadians(rot.X));
                worldMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(rot.Y));
                worldMatrix *= Matrix.CreateRotationZ(MathHelper.ToRadians(rot.Z));
                worldMatrix *= Matrix.CreateTranslation(trans);

                foreach (BasicEffect effect in mesh.Effects)
                {
                    // The lights are set up only the first time an effect is seen unlit. After
                    // that LightingEnabled is true, so the 0.3 ambient and the two 0.7 directional
                    // lights stay on that effect for every later draw through any method.
                    if (!effect.LightingEnabled)
                    {
                        effect.LightingEnabled = true;
                        effect.AmbientLightColor = new Vector3(.3f, .3f, .3f);

                        effect.DirectionalLight0.Enabled = true;
                        effect.DirectionalLight0.DiffuseColor = new Vector3(.70f, .70f, .70f);
                        effect.DirectionalLight0.Direction = new Vector3(0, -1, -1);

                        effect.DirectionalLight1.Enabled = true;
                        effect.DirectionalLight1.DiffuseColor = new Vector3(.70f, .70f, .70f);
                        effect.DirectionalLight1.Direction = new Vector3(-1, -1, -1);
                    }
                    // Alpha and the three matrices are written on every call, because the effect
                    // is shared by every draw of this model and still holds the values of the
                    // previous draw.
                    effect.Alpha = alpha;
                    effect.World = worldMatrix;
                    effect.View = view;
                    effect.Projection = projection;
                }
                mesh.Draw();
            }
        }

        ///<summary>
        ///Draws a model, giving its InnerFrame and WeaponPlate meshes the passed texture
        /// </summary>
        public void DrawModelOverride(
            int index, Vector3 trans, Vector3 rot, Vector3 scale,
            float aspectRatio, CameraClass.Camera camera,
            GraphicsDeviceManager graphics, float alpha,
            Texture2D tex)
        {
            Matrix view = camera.view;
            Matrix projection = camera.projection;

            if (myModel[index] == null) { return; }
            myModel[index].CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in myModel[index].Meshes)
            {
                Matrix worldMatrix = transforms[mesh.ParentBone.Index];
                worldMatrix *= Matrix.CreateScale(scale);
                worldMatrix *= Matrix.CreateRotationX(MathHelper.ToRadians(rot.X));
                worldMatrix *= Matrix.CreateRotationY(MathHelper.ToRadians(rot.Y));
                worldMatrix *= Matrix.CreateRotationZ(MathHelper.ToRadians(rot.Z));
                worldMatrix *= Matrix.CreateTranslation(trans);

                foreach (BasicEffect effect in mesh.Effects)
                {
                    if (!effect.LightingEnabled)
                    {
                        effect.LightingEnabled = true;
                        effect.AmbientLightColor = new Vector3(.3f, .3f, .3f);

                        effect.DirectionalLight0.Enabled = true;
                        effect.DirectionalLight0.DiffuseColor = new Vector3(.70f, .70f, .70f);
                        effect.DirectionalLight0.Direction = new Vector3(0, -1, -1);

                        effect.DirectionalLight1.Enabled = true;
                        effect.DirectionalLight1.DiffuseColor = new Vector3(.70f, .70f, .70f);
                        effect.DirectionalLight1.Direction = new Vector3(-1, -1, -1);
                    }
                    effect.Alpha = alpha;
                    effect.World = worldMatrix;
                    effect.View = view;
                    effect.Projection = projection;

                    // Only meshes with exactly these names get tex. The texture stays assigned to
                    // their effects afterwards, so a later DrawModel2 of the same slot shows the
                    // last texture passed here.
                    if (mesh.Name == "InnerFrame" || mesh.Name == "WeaponPlate")
                    {
                        effect.Texture = tex;
                    }
                }
                mesh.Draw();
            }
        }

        /// <summary>
        /// gets bounding box of a model with bool set for vertex transformation on or off
        /// </summary>
        public BoundingBox GetmodelBB(Microsoft.Xna.Framework.Graphics.Model model, bool bTransformed)
        {
            // This local array is sized to the model's bone count and hides the shared transforms
            // field, so computing a box never disturbs the draw buffer.
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            Matrix meshTransform;
            // The extremes start inverted so that the first vertex replaces them. A model with no
            // vertices returns a box whose minimum (float.MaxValue) lies above its maximum
            // (float.MinValue).
            Vector3 maxV = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            Vector3 minV = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);


            foreach (ModelMesh mesh in model.Meshes)
            {
                meshTransform = transforms[mesh.ParentBone.Index];
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    int stride = part.VertexStride;
                    int numVertices = part.NumVertices;

                    VertexDeclaration declaration = part.VertexDeclaration;

                    // Copies this part's vertices as raw bytes. The start offset skips
                    // StreamOffset bytes plus BaseVertex whole vertices, and the last argument is
                    // an element stride of 1 byte.
                    byte[] vertexData = new byte[stride * numVertices];
                    mesh.VertexBuffer.GetData(part.StreamOffset + part.BaseVertex * stride,
                        vertexData, 0, vertexData.Length, 1);

                    // Steps one vertex at a time and reads its first 12 bytes as three floats.
                    // This gives correct positions only when the vertex format stores its position
                    // as floats at offset 0.
                    for (int i = 0; i < vertexData.Length; i += stride)
                    {
                        //Reading the xyz data out as a Vector3 rather than a Vector4 etc.
                        float x = BitConverter.ToSingle(vertexData, i);
                        // With a stride of 32, the vertex at byte 64 reads x from bytes 64 to 67,
                        // y from 68 to 71 and z from 72 to 75.
                        float y = BitConverter.ToSingle(vertexData, i + 4);
                        float z = BitConverter.ToSingle(vertexData, i + 8);
                        Vector3 vertex = new Vector3(x, y, z);

                        //Transforming the vertices as we go
                        Vector3 transformedVertex = Vector3.Transform(vertex, meshTransform);

                        // True measures the box in model space, after the bone transform only and
                        // without any scale, rotation or translation from a draw call. False
                        // measures the raw mesh-local coordinates.
                        if (bTransformed)
                        {
                            if (transformedVertex.X < minV.X) { minV.X = transformedVertex.X; }
                            if (transformedVertex.X > maxV.X) { maxV.X = transformedVertex.X; }
                            if (transformedVertex.Y < minV.Y) { minV.Y = transformedVertex.Y; }
                            if (transformedVertex.Y > maxV.Y) { maxV.Y = transformedVertex.Y; }
                            if (transformedVertex.Z < minV.Z) { minV.Z = transformedVertex.Z; }
                            if (transformedVertex.Z > maxV.Z) { maxV.Z = transformedVertex.Z; }
                        }
                        else
                        {
                            if (x < minV.X) { minV.X = x; }
                            if (x > maxV.X) { maxV.X = x; }
                            if (y < minV.Y) { minV.Y = y; }
                            if (y > maxV.Y) { maxV.Y = y; }
                            if (z < minV.Z) { minV.Z = z; }
                            if (z > maxV.Z) { maxV.Z = z; }
                        }
                    }
                }
            }
            // The box is axis-aligned, so rotating the model later can make it smaller than the
            // space the model actually covers.
            return new BoundingBox(minV, maxV);
        }

        ///<summary>
        /// Sets up model matrices for rendering
        ///</summary>
        public void DrawModel(
            int index, Vector3 trans, Vector3 rot, Vector3 scale,
            float aspectRatio, CameraClass.Camera camera,
            GraphicsDeviceManager graphics)
        {
            // i counts meshes; each mesh part supplies its own texture.
            int i = 0;
            if (myModel[index] == null)
            {
                return;
            }
            // Selects the technique by name, which throws if the loaded effect has no "TV"
            // technique.
            simpleEffect.CurrentTechnique = simpleEffect.Techniques["TV"];
            myModel[index].CopyAbsoluteBoneTransformsTo(transforms);
            // The matrices are multiplied in view-then-projection order, matching the row-vector
            // order used for the world matrix below.
            simpleEffect.Parameters["viewProjection"].SetValue(camera.view * camera.projection);
            // XNA 3 effect protocol: effect Begin, then Begin and End for each pass, then effect
            // End. Draw calls are valid only between a pass's Begin and End.
            simpleEffect.Begin();

            foreach (EffectPass pass in simpleEffect.CurrentTechnique.Passes)
            {
                pass.Begin();
                // Reset for each pass so that Meshes[i] is always the mesh the foreach is
                // visiting.
                i = 0;
                foreach (ModelMesh mesh in myModel[index].Meshes)
                {
                    // The cast throws InvalidCastException if a mesh's first effect is not a
                    // BasicEffect.
                    BasicEffect basicEffects = ((BasicEffect)myModel[index].Meshes[i].Effects[0]);

                    if (basicEffects.Texture != null || basicEffects.Texture == null)
                    {
                        simpleEffect.Parameters["objectTexture"].SetValue(basicEffects.Texture);
                    }
                    // Built like the world matrix in DrawModel2, except that rot is used directly
                    // as radians.
                    Matrix worldMatrix = transforms[mesh.ParentBone.Index];
                    worldMatrix *= Matrix.CreateScale(scale);
                    worldMatrix *= Matrix.CreateRotationX(rot.X);
                    worldMatrix *= Matrix.CreateRotationY(rot.Y);
                    worldMatrix *= Matrix.CreateRotationZ(rot.Z);
                    worldMatrix *= Matrix.CreateTranslation(trans);
                    simpleEffect.Parameters["world"].SetValue(worldMatrix);
                    // Parameters changed after pass.Begin reach the device only once CommitChanges
                    // is called, so without it the mesh would draw with the previous world matrix.
                    simpleEffect.CommitChanges();

                    // Every part of a mesh shares the mesh's index and vertex buffers, so the
                    // index buffer is bound once per mesh.
                    graphics.GraphicsDevice.Indices = mesh.IndexBuffer;
                    for (int k = 0; k < mesh.MeshParts.Count; k++)
                    {
                        ModelMeshPart meshPart = mesh.MeshParts[k];
                        // Parts with no vertices are skipped, so no texture is set and no draw is
                        // made for them.
                        if (meshPart.NumVertices > 0)
                        {
                            // Each part's own texture replaces the one taken from the mesh's first
                            // effect above, and it is committed before the part is drawn.
                            simpleEffect.Parameters["objectTexture"].SetValue(((BasicEffect)meshPart.Effect).Texture);
                            simpleEffect.CommitChanges();
                            graphics.GraphicsDevice.VertexDeclaration = meshPart.VertexDeclaration;
                            // Binds the mesh's vertex buffer starting at this part's byte offset,
                            // with the part's vertex size as the stride.
                            graphics.GraphicsDevice.Vertices[0].SetSource(mesh.VertexBuffer, meshPart.StreamOffset, meshPart.VertexStride);
                            // BaseVertex is added to every index, and vertices from 0 to
                            // NumVertices - 1 are drawn, starting at StartIndex, for
                            // PrimitiveCount triangles.
                            graphics.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, meshPart.BaseVertex, 0, meshPart.NumVertices, meshPart.StartIndex, meshPart.PrimitiveCount);
                        }
                    }
                    i++;
                }
                // Each pass ends after all meshes have been drawn, and the effect ends after the
                // last pass, matching the Begin calls in reverse order.
                pass.End();
            }
            simpleEffect.End();
        }
    }
}
