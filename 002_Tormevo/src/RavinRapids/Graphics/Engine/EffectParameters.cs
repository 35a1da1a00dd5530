using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RavinRapids.Graphics.Engine
{
    /// <summary>
    /// Base class providing a gateway for parameter updates on our effects.
    /// </summary>
    public abstract class EffectParameters
    {
        private Matrix m_viewMatrix;
        private Matrix m_projectionMatrix;

        /// <summary>
        /// Gets our draw parameters ready.
        /// </summary>
        public abstract void Apply(Effect effect);

        /// <summary>
        /// Gets or sets the view matrix.
        /// </summary>
        public Matrix View
        {
            set
            {
                m_viewMatrix = value;
            }
            get { return m_viewMatrix; }
        }

        /// <summary>
        /// gets or sets the Projection matrix.
        /// </summary>
        public Matrix Projection
        {
            set
            {
                m_projectionMatrix = value;
            }
            get { return m_projectionMatrix; }
        }
    }

    /// <summary>
    /// A class to hold all the things we need to set a light.
    /// </summary>
    public class LightParameters : EffectParameters
    {
        private Color m_lightColor;
        private Color m_ambientColor;
        private Vector3 m_position;
        private Vector3 m_direction;

        public LightParameters()
        {
        }

        /// <summary>
        /// Gets or sets our light color.
        /// </summary>
        public Color LightColor
        {
            get
            {
                return m_lightColor;
            }
            set
            {
                m_lightColor = value;
            }
        }

        /// <summary>
        /// Gets or sets our ambient color.
        /// </summary>
        public Color AmbientColor
        {
            set
            {
                m_ambientColor = value;
            }
            get { return m_ambientColor; }
        }

        /// <summary>
        /// Gets or sets our light position.
        /// </summary>
        public Vector3 Position
        {
            set
            {
                m_position = value;
            }
            get { return m_position; }
        }

        /// <summary>
        /// Gets or sets our light direction.
        /// </summary>
        public Vector3 Direction
        {
            set
            {
                // Stored normalized, so callers may pass any length; a zero vector has no
                // direction and should not be passed.
                m_direction = Vector3.Normalize(value);
            }
            get { return m_direction; }
        }

        /// <summary>
        /// Gets our light parameters ready.
        /// </summary>
        public override void Apply(Effect effect)
        {
            // Each name must exist in the effect; Parameters returns null for an unknown name and
            // SetValue then throws. ToVector4 maps channels from 0 to 255 onto 0 to 1, so 255
            // becomes 1.0.
            effect.Parameters["LightColor"].SetValue(LightColor.ToVector4());
            effect.Parameters["LightAmbient"].SetValue(AmbientColor.ToVector4());

            effect.Parameters["LightPosition"].SetValue(Position);

            effect.Parameters["LightDirection"].SetValue(Direction);
        }
    }

    /// <summary>
    /// A class to hold all the things we need to draw using the uber shader effect.
    /// </summary>
    public class UberShaderParameters : EffectParameters
    {
        /// <summary>
        /// A default light exists so Apply works before LightParameters is assigned; assigning null
        /// would make Apply throw.
        /// </summary>
        private LightParameters m_light = new LightParameters();

        public UberShaderParameters()
        {
        }

        /// <summary>
        /// Gets our parameters ready.
        /// </summary>
        public override void Apply(Effect effect)
        {
            // Light values are written into the same effect before the camera matrices.
            m_light.Apply(effect);

            effect.Parameters["View"].SetValue(View);
            // The inverse view is the camera's world transform, which gives the shader the eye
            // position in its translation row.
            effect.Parameters["ViewInverse"].SetValue(Matrix.Invert(View));
            effect.Parameters["Projection"].SetValue(Projection);
        }

        /// <summary>
        /// Gets or sets our Light parameters.
        /// </summary>
        public LightParameters LightParameters
        {
            get
            {
                return m_light;
            }
            set
            {
                m_light = value;
            }
        }
    }

    /// <summary>
    /// A class to hold all the things we need to draw water.
    /// </summary>
    public class WaterParameters : EffectParameters
    {
        private GameTime m_gameTime;

        /// <summary>
        /// Each flag records that its value was assigned at least once; nothing clears it.
        /// </summary>
        private bool m_normalMapSpeedSet = false;
        private bool m_diffuseMapSpeedSet = false;

        private float m_normalMapSpeed;
        private float m_diffuseMapSpeed;

        private bool m_specularPowerSet = false;
        private bool m_specularColourSet = false;

        /// <summary>
        /// 80 is only what the getter reports until SpecularPower is set; Apply sends nothing for
        /// it before then.
        /// </summary>
        private float m_specularPower = 80f;
        private Color m_specularColor;

        private bool m_environmentTextureSet = false;
        private Texture2D m_environmentTexture;

        private LightParameters m_light = new LightParameters();

        public WaterParameters()
        {
        }

        /// <summary>
        /// Gets our parameters ready.
        /// </summary>
        public override void Apply(Effect effect)
        {
            m_light.Apply(effect);

            // GameTime must be assigned before Apply or this throws. Time runs at a quarter speed:
            // 10 seconds of game time sends 2.5.
            effect.Parameters["Time"].SetValue((float)(m_gameTime.TotalGameTime.TotalSeconds) / 4f);
            effect.Parameters["View"].SetValue(View);
            effect.Parameters["ViewInverse"].SetValue(Matrix.Invert(View));
            effect.Parameters["Projection"].SetValue(Projection);

            // Optional values are pushed only after their setter has run; until then the effect
            // keeps whatever value it already holds, including one left by an earlier draw with
            // the same effect.
            if (m_normalMapSpeedSet)
                effect.Parameters["NormalMapSpeed"].SetValue(m_normalMapSpeed);
            if (m_diffuseMapSpeedSet)
                effect.Parameters["DiffuseMapSpeed"].SetValue(m_diffuseMapSpeed);

            if (m_specularPowerSet)
                effect.Parameters["SpecularPower"].SetValue(m_specularPower);
            if (m_specularColourSet)
                effect.Parameters["g_SpecularColour"].SetValue(m_specularColor.ToVector4());

            if (m_environmentTextureSet)
            {
                effect.Parameters["EnvironmentMapTexture"].SetValue(m_environmentTexture);
                // Assigning null still marks the texture as set, and then switches the environment
                // map off through this flag.
                effect.Parameters["g_EnvironmentMapEnable"].SetValue(m_environmentTexture != null);
            }
        }

        /// <summary>
        /// Gets our GameTime object.
        /// </summary>
        public GameTime GameTime
        {
            get
            {
                return m_gameTime;
            }
            set
            {
                m_gameTime = value;
            }
        }

        /// <summary>
        /// Gets our LightParameters object.
        /// </summary>
        public LightParameters LightParameters
        {
            get
            {
                return m_light;
            }
            set
            {
                m_light = value;
            }
        }

        /// <summary>
        /// Gets or sets our normalmap animation speed.
        /// </summary>
        public float NormalMapSpeed
        {
            get
            {
                return m_normalMapSpeed;
            }
            set
            {
                m_normalMapSpeed = value;
                m_normalMapSpeedSet = true;
            }
        }

        /// <summary>
        /// Gets or sets our diffusemap animation speed.
        /// </summary>
        public float DiffuseMapSpeed
        {
            get
            {
                return m_diffuseMapSpeed;
            }
            set
            {
                m_diffuseMapSpeed = value;
                m_diffuseMapSpeedSet = true;
            }
        }

        /// <summary>
        /// Gets or sets our specular power.
        /// </summary>
        public float SpecularPower
        {
            get
            {
                return m_specularPower;
            }
            set
            {
                m_specularPower = value;
                m_specularPowerSet = true;
            }
        }

        /// <summary>
        /// Gets or sets our specular color.
        /// </summary>
        public Color SpecularColor
        {
            get
            {
                return m_specularColor;
            }
            set
            {
                m_specularColor = value;
                m_specularColourSet = true;
            }
        }

        /// <summary>
        /// Gets or sets our environment map texture.
        /// </summary>
        public Texture2D EnvironmentTexture
        {
            get
            {
                return m_environmentTexture;
            }
            set
            {
                m_environmentTexture = value;
                m_environmentTextureSet = true;
            }
        }
    }
}
