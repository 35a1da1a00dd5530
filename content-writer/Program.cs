// Writes the placeholder content of the game into <repo>/content, laid out as the files must stand
// beside the exe: ContentManager (RootDirectory "") opens <exe dir>/<name, \ turned to />.xnb,
// case-sensitive, so "Content\Textures\x" and "content\textures\y" are separate trees.
// Byte layouts follow shared/content-formats.md (what MonoGame 3.8.3 DesktopGL reads).
// Run from the repo root: dotnet run --project content-writer
// Not written here: content/Materhorn.xnb, built with mgcb from Materhorn.spritefont (see README.md).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

string root = args.Length > 0 ? args[0] : ".";
string outDir = Path.Combine(root, "content");

// ---- asset names (shared/lists/content_*.txt); "x{a-b}" stands for xa .. xb ----
string[] greyTex = [
    .. Names(@"Content\Textures\", "ground{1-4} snow{1-4} grid waves"),
    .. Names(@"content\textures\", """
        loading loading_0 island_nologo black_bar white_bar lives_left retry_mission scorebar_notimer
        newscorebar smoke metl4 main_play main_help main_returntoarcade timerunningout timeisout a_next
        help_repair help_dropbombs help_attackobjective help_afterburner help_rearm bullet_shell bullet2
        rain snow naval-01 naval-01b naval-01_hit flash naval-01_{1-3} crate crate_hit crate_bomb
        crate_gold crate_silver crate_radiation bullet_red bullet_purple type_standard type_sandbox
        white_16x16 shockwave weapon_power reconnect weapon_power_bubble returntobase objectivestar
        naval-01c healthbubble shieldbubble missionbubble a_button x_button easy medium hard
        powerupcircle_{0-4} brief_{0-7} leave_game instructions{0-4} sandboxbrief_{0-7}
        weapon_power_bars{0-6} xtobuygame wrench bullet_shell_small weaponbox weaponbox_top
        weaponbox_bottom radarbonus shieldbonus type_sandbox_trial buyme ribbon{0-6}_{0-2}
        """)];
string[] particleTex = ["bullet", "explosion", "smoke", "bullet3", "energyball", "fire", "Content/smoke"];
string[] models = [.. Names(@"Content\Models\", """
    light_ship light_ship2 light_sub turret_med crate behemoth scout mammoth buoy mine copter helipad
    bomber ribbon_border objective_star bomb fighter heavy_bomber med_tank ship{1-4} shieldbonus 3x
    bld_{1-11} g a m e o v r play achievements help returntoarcade menubar_select mission_briefing
    mission_briefing_box gamelogo mission_briefing_box2 help_title easy medium hard Mission_results
    gametype type_standard type_sandbox type_rankchallenge type_multiplayer wpn_purchase
    wpn_buy_lbutton wpn_buy_rbutton hvy_tank lt_tank mission{1-4}_detail mission8_detail
    mission{1-4}_trees mission8_trees mission{1-4}_trunks mission8_trunks
    """)];
// Every cue the game plays (shared/lists/cues.txt), plus "NONE", an EngineSound value passed to GetCue.
string[] cues = """
    Sink explosion ShipHit JetFlybyFast engine helicopterengine AIFire Bullet RocketsLo chaingun pulse
    pickupcrate2 PickupVibes SmartBomb GainLife GainBonus ExplosionChorus intro Homing alien
    menu_select hatch nightmare BombWater NONE
    """.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

// ---- textures ----
foreach (var n in greyTex) Tex(n, 1, Fill(1, 128, 128, 128, 255));
foreach (var n in particleTex) Tex(n, 1, Fill(1, 255, 255, 255, 255));
// Heightmaps: flat sea (red 0) but pixel (0,0) = 255, since the terrain code divides by max-min.
foreach (var i in new[] { 0, 1, 2, 3, 7 })
{
    var px = Fill(256, 0, 0, 0, 255);
    px[0] = 255;
    Tex(@"Content\Textures\heightmap" + i, 256, px);
}
// Ocean grid: WaterClass starts it at -2384 with 288-unit cells, so 32 cells reach past the map.
Tex(@"Content\Textures\oceanmap", 32, new byte[32 * 32 * 4]);
// Cube map: 6 faces of one grey pixel.
Xnb(@"Content\Textures\CloudyHillsCubemap2", "TextureCubeReader", 0, w =>
{
    w.Write7BitEncodedInt(1);
    w.Write(0); w.Write(1); w.Write(1); // format Color, size 1, 1 mip
    for (int f = 0; f < 6; f++) { w.Write(4); w.Write(Fill(1, 128, 128, 128, 255)); }
});

// ---- models ----
// Craft models hold the meshes CraftClass.Initialize names for the types that use them: the body,
// then a small cube per turret (Draw places a turret by its TurretOffset and keeps its matrix, the
// point its bullets start from). Every other model is one "Cube".
var craftMeshes = new Dictionary<string, string>
{
    ["light_ship"] = "PDX16-naval-light-Scorpion PDX16-naval-light-Scorpion-Gun-P02",
    ["light_ship2"] = "PDX19-naval-light-Raptor PDX19-naval-light-Raptor-Gun-P02",
    ["behemoth"] = "Behemoth BehemothGun BehemothGun2 BehemothGun3 BehemothGun4",
    ["scout"] = "SmallScout SmallScoutGun",
    ["mammoth"] = "Mammoth MammothGun1 MammothGun2 MammothGun3 MammothGun4 MammothGun5 MammothGun6 MammothGun7 MammothGun8",
    ["copter"] = "heli-body prop",
    ["bomber"] = "Body",
    ["ship1"] = "Body Turret",
    ["ship2"] = "Body Turret2 Turret1",
    ["ship3"] = "Body Turret1 Turret2",
    ["ship4"] = "Body Turret Radar",
    ["fighter"] = "Fighter",
    ["heavy_bomber"] = "Heavy_Bomber",
    ["med_tank"] = "body turret",
    ["hvy_tank"] = "body turret",
    ["lt_tank"] = "body turret",
    ["turret_med"] = "TurretBase TurretTop",
    ["bld_1"] = "bld-01",
    ["bld_2"] = "RadarDome",
    ["bld_3"] = "bld-03",
    ["bld_4"] = "bld-4",
    ["bld_5"] = "HQ",
    ["bld_6"] = "bld-07",
    ["bld_7"] = "StorageTanks",
    ["bld_8"] = "bld-08",
    ["bld_9"] = "bld-09",
    ["bld_10"] = "bld-10",
    ["bld_11"] = "bld-11",
    ["helipad"] = "Helipad",
};
foreach (var n in models)
{
    var meshes = craftMeshes.TryGetValue(n[(n.LastIndexOf('\\') + 1)..], out var names) ? names.Split(' ') : ["Cube"];
    Model(n, [.. meshes.Select((m, i) => (m, 0f, 0f, 0f, i == 0 ? 4f : 1f))]);
}
// Mission placements: one tiny cube mesh per line of missions.txt, centred at (x-384, y, z-384).
var lines = File.ReadLines(Path.Combine(root, "content-writer", "missions.txt"))
    .Select(l => l.Trim()).Where(l => l.Length > 0 && l[0] != '#')
    .Select(l => l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
foreach (var g in lines.GroupBy(f => f[0]))
    Model(@"Content\Models\" + g.Key, [.. g.Select(f => (f[1], Num(f[2]) - 384, Num(f[3]), Num(f[4]) - 384, 1f))]);

// ---- effects (hand-written MGFX; see the Fx function for the GLSL conventions) ----
Fx(@"Content\Fx\Terrain", "MultiTextured",
    "xWorld:m xView:m xProjection:m fTime:f xEnableLighting:b xLightDirection:3 xAmbient:f " +
    "xSandTexture:t xGrassTexture:t xRockTexture:t xSnowTexture:t xGridTexture:t",
    "pos:0:0 nrm:3:0 tc0:2:0 tc1:2:1 tc2:2:2", """
    void main() {
        gl_Position = MUL(MUL(MUL(pos, xWorld), xView), xProjection);
        vec3 n = MUL(vec4(nrm.xyz, 0.0), xWorld).xyz;
        float l = U[xAmbient].x + max(0.0, dot(n, -U[xLightDirection].xyz));
        v0 = tc0; // xy = tiling uv
        v1 = tc1; // weights of sand, grass, rock, snow
        v2 = vec4(mix(1.0, l, U[xEnableLighting].x));
        FIXUP
    }
    """, """
    void main() {
        vec2 t = v0.xy;
        vec4 c = texture2D(xSandTexture, t) * v1.x + texture2D(xGrassTexture, t) * v1.y
               + texture2D(xRockTexture, t) * v1.z + texture2D(xSnowTexture, t) * v1.w;
        gl_FragColor = vec4(c.rgb * v2.x, 1.0);
    }
    """);
Fx(@"Content\Fx\Ocean", "OceanWater",
    "cubeMap:c normalMap:t bumpHeight:f textureScale:2 bumpSpeed:2 fresnelBias:f fresnelPower:f " +
    "hdrMultiplier:f reflectionAmount:f waterAmount:f waveAmp:f waveFreq:f worldMatrix:m time:f " +
    "worldViewMatrix:m wvpMatrix:m viewInverseMatrix:m deepColor:4 shallowColor:4 reflectionColor:4",
    "pos:0:0 nrm:3:0 tc0:2:0 tc1:2:1 tc2:2:2", """
    void main() {
        // The sea stands waveAmp above its grid (up is model Z), over the flat sea floor.
        gl_Position = MUL(vec4(pos.xy, pos.z + U[waveAmp].x, 1.0), wvpMatrix);
        v0 = mix(U[deepColor], U[shallowColor], 0.2); // flat sea colour
        FIXUP
    }
    """, "void main() { gl_FragColor = vec4(v0.rgb, 1.0); }");
Fx(@"Content\Fx\test", "TV", "viewProjection:m world:m objectTexture:t", "pos:0:0 tc0:2:0", """
    void main() {
        gl_Position = MUL(MUL(pos, world), viewProjection);
        v0 = tc0;
        FIXUP
    }
    """, "void main() { gl_FragColor = texture2D(objectTexture, v0.xy); }");
// Particles, PointSpriteFX and Billboard: textured, vertex-coloured quads (VertexPositionColorTexture).
string spriteVs = """
    void main() {
        gl_Position = MUL(MUL(MUL(pos, xWorld), xView), xProjection);
        v0 = tc0;
        v1 = col;
        FIXUP
    }
    """;
string spritePs = "void main() { gl_FragColor = texture2D(xTexture, v0.xy) * v1; }";
foreach (var (n, tech) in new[] { ("Particles", "Particles"), ("PointSpriteFX", "PointSprites"), ("Billboard", "Billboard") })
    Fx(@"Content\Fx\" + n, tech, "xWorld:m xView:m xProjection:m xTexture:t", "pos:0:0 col:1:0 tc0:2:0", spriteVs, spritePs);

// ---- XACT: one silent wave, one sound, every cue on it ----
Xact();
Console.WriteLine("content written to " + Path.GetFullPath(outDir));

// ======================================================================================

static IEnumerable<string> Names(string prefix, string list) =>
    list.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).SelectMany(Expand).Select(n => prefix + n);

static IEnumerable<string> Expand(string s)
{
    var m = Regex.Match(s, @"\{(\d+)-(\d+)\}");
    if (!m.Success) return [s];
    return Enumerable.Range(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) - int.Parse(m.Groups[1].Value) + 1)
        .SelectMany(k => Expand(s[..m.Index] + k + s[(m.Index + m.Length)..]));
}

static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

// n*n pixels of one RGBA colour.
static byte[] Fill(int n, byte r, byte g, byte b, byte a) =>
    [.. Enumerable.Repeat(new[] { r, g, b, a }, n * n).SelectMany(p => p)];

static void Floats(BinaryWriter w, params float[] f) { foreach (var x in f) w.Write(x); }

void Save(string rel, byte[] data)
{
    var path = Path.Combine(outDir, rel.Replace('\\', '/'));
    Directory.CreateDirectory(Path.GetDirectoryName(path));
    File.WriteAllBytes(path, data);
}

// XNB container: header, reader table (short names), shared count, then body (primary + shared objects).
void Xnb(string name, string readers, int shared, Action<BinaryWriter> body)
{
    var ms = new MemoryStream();
    var w = new BinaryWriter(ms);
    w.Write("XNBd"u8); w.Write((byte)5); w.Write((byte)0); w.Write(0); // size patched below
    var rs = readers.Split(' ');
    w.Write7BitEncodedInt(rs.Length);
    foreach (var r in rs) { w.Write("Microsoft.Xna.Framework.Content." + r); w.Write(0); }
    w.Write7BitEncodedInt(shared);
    body(w);
    w.Seek(6, SeekOrigin.Begin);
    w.Write((int)ms.Length);
    Save(name + ".xnb", ms.ToArray());
}

// Texture2D, Color format, n x n, one mip.
void Tex(string name, int n, byte[] rgba) => Xnb(name, "Texture2DReader", 0, w =>
{
    w.Write7BitEncodedInt(1);
    w.Write(0); w.Write(n); w.Write(n); w.Write(1);
    w.Write(rgba.Length); w.Write(rgba);
});

// Model: one root bone (identity); each mesh is a cube of half-size h around (x,y,z), one part,
// all parts sharing one vertex buffer (24 vertices per mesh), one index buffer and one BasicEffect.
void Model(string name, List<(string name, float x, float y, float z, float h)> meshes) => Xnb(name,
    "ModelReader VertexBufferReader VertexDeclarationReader IndexBufferReader BasicEffectReader StringReader", 3, w =>
{
    const int Str = 6; // 1-based index of StringReader
    w.Write7BitEncodedInt(1);
    w.Write(1u); w.Write7BitEncodedInt(Str); w.Write("Root");
    Floats(w, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
    w.Write((byte)0); w.Write(0u); // root: no parent, no children
    w.Write(meshes.Count);
    for (int i = 0; i < meshes.Count; i++)
    {
        var m = meshes[i];
        w.Write7BitEncodedInt(Str); w.Write(m.name);
        w.Write((byte)1); // parent bone ref = bone 0 + 1 (must be non-zero)
        Floats(w, m.x, m.y, m.z, m.h * 1.7320508f); // bounding sphere
        w.Write7BitEncodedInt(0); // tag
        w.Write(1); // one part: vertexOffset, numVertices, startIndex, primitiveCount, tag, VB, IB, effect
        w.Write(24 * i); w.Write(24); w.Write(0); w.Write(12);
        w.Write7BitEncodedInt(0); w.Write7BitEncodedInt(1); w.Write7BitEncodedInt(2); w.Write7BitEncodedInt(3);
    }
    w.Write((byte)1); w.Write7BitEncodedInt(0); // root bone ref, no model tag

    // Shared 1: VertexPositionNormalTexture buffer (declaration written raw: offset, format, usage, index).
    w.Write7BitEncodedInt(2);
    w.Write(32); w.Write(3);
    foreach (var e in new[] { 0, 2, 0, 0, 12, 2, 3, 0, 24, 1, 2, 0 }) w.Write(e);
    w.Write((uint)(24 * meshes.Count));
    foreach (var m in meshes)
        for (int f = 0; f < 6; f++)
        {
            // face normal n, tangents u and v = n x u, so that u x v = n
            var n = new float[3]; n[f / 2] = f % 2 == 0 ? 1 : -1;
            var u = new float[3]; u[(f / 2 + 1) % 3] = 1;
            float[] v = [n[1] * u[2] - n[2] * u[1], n[2] * u[0] - n[0] * u[2], n[0] * u[1] - n[1] * u[0]];
            float[] c = [m.x, m.y, m.z];
            foreach (var (s, t) in new[] { (-1, -1), (1, -1), (1, 1), (-1, 1) })
            {
                for (int k = 0; k < 3; k++) w.Write(c[k] + m.h * (n[k] + s * u[k] + t * v[k]));
                Floats(w, n);
                Floats(w, (s + 1) / 2f, (t + 1) / 2f);
            }
        }
    // Shared 2: 16-bit index buffer, clockwise front faces.
    w.Write7BitEncodedInt(4);
    w.Write(true); w.Write(72);
    for (int f = 0; f < 6; f++)
        foreach (var k in new[] { 0, 2, 1, 0, 3, 2 }) w.Write((ushort)(f * 4 + k));
    // Shared 3: BasicEffect: no texture, diffuse white, emissive, specular, power, alpha 1, no vertex colour.
    w.Write7BitEncodedInt(5);
    w.Write("");
    Floats(w, 1, 1, 1, 0, 0, 0, 0, 0, 0, 16, 1);
    w.Write(false);
});

// Effect: MGFX v10, OpenGL, GLSL 1.10, one technique with one pass (vertex shader 0, pixel shader 1).
// parms: "name:kind", kind m = float4x4, f = float, b = bool, 2/3/4 = floatN, t = Texture2D,
// c = TextureCube. attrs: "glslName:usage:usageIndex" (usage Position 0, Color 1, TexCoord 2, Normal 3).
// GLSL conventions: every numeric parameter gets registers of the vertex shader's constant buffer
// `vs_uniforms_vec4` (a matrix 4, others 1) and a #define of its name to its first register, so
// U[xAmbient].x reads a float and MUL(v, xWorld) is v * xWorld. Attributes are vec4. Varyings
// v0, v1, v2 (vec4) carry data to the pixel shader, which has no uniforms but samplers: a texture
// parameter whose name the pixel shader uses becomes a sampler uniform of that same name.
void Fx(string name, string tech, string parms, string attrs, string vs, string ps)
{
    var pars = parms.Split(' ').Select(p => p.Split(':')).ToArray();
    var at = attrs.Split(' ').Select(p => p.Split(':')).ToArray();
    var vsHead = new StringBuilder();
    var psHead = new StringBuilder("varying vec4 v0;\nvarying vec4 v1;\nvarying vec4 v2;\n");
    var cb = new List<(int p, int reg)>();
    var samplers = new List<(int p, bool cube)>();
    int regs = 0;
    for (int i = 0; i < pars.Length; i++)
    {
        var (pn, kind) = (pars[i][0], pars[i][1]);
        if (kind is "t" or "c")
        {
            if (!Regex.IsMatch(ps, $@"\b{pn}\b")) continue;
            samplers.Add((i, kind == "c"));
            psHead.Append($"uniform sampler{(kind == "c" ? "Cube" : "2D")} {pn};\n");
            continue;
        }
        cb.Add((i, regs));
        vsHead.Append($"#define {pn} {regs}\n");
        regs += kind == "m" ? 4 : 1;
    }
    vsHead.Insert(0, $"""
        uniform vec4 vs_uniforms_vec4[{regs}];
        uniform vec4 posFixup;
        #define U vs_uniforms_vec4
        #define MUL(v, r) vec4(dot(v, U[r]), dot(v, U[r + 1]), dot(v, U[r + 2]), dot(v, U[r + 3]))
        #define FIXUP gl_Position.y = gl_Position.y * posFixup.y; gl_Position.xy += posFixup.zw * gl_Position.ww; gl_Position.z = gl_Position.z * 2.0 - gl_Position.w;
        varying vec4 v0;
        varying vec4 v1;
        varying vec4 v2;

        """);
    foreach (var a in at) vsHead.Append($"attribute vec4 {a[0]};\n");

    var body = new MemoryStream();
    var b = new BinaryWriter(body);
    // constant buffer: name, size, then (parameter index, byte offset) per parameter
    b.Write(1);
    b.Write("vs_uniforms_vec4"); b.Write((short)(regs * 16)); b.Write(cb.Count);
    foreach (var (p, reg) in cb) { b.Write(p); b.Write((ushort)(reg * 16)); }
    // shaders: vertex (cbuffer 0, attributes), pixel (samplers)
    b.Write(2);
    b.Write(true); Code(b, vsHead + vs);
    b.Write((byte)0); b.Write((byte)1); b.Write((byte)0);
    b.Write((byte)at.Length);
    foreach (var a in at) { b.Write(a[0]); b.Write(byte.Parse(a[1])); b.Write(byte.Parse(a[2])); b.Write((short)0); }
    b.Write(false); Code(b, psHead + ps);
    b.Write((byte)samplers.Count);
    for (int s = 0; s < samplers.Count; s++)
    {
        b.Write((byte)(samplers[s].cube ? 1 : 0)); b.Write((byte)s); b.Write((byte)s); b.Write(false);
        b.Write(pars[samplers[s].p][0]); b.Write((byte)samplers[s].p);
    }
    b.Write((byte)0); b.Write((byte)0);
    // parameters: class, type, name, semantic, annotations, rows, cols, elements, members, defaults
    b.Write(pars.Length);
    foreach (var p in pars)
    {
        var (cls, type, rows, cols) = p[1] switch
        {
            "m" => (2, 3, 4, 4), "f" => (0, 3, 1, 1), "b" => (0, 1, 1, 1),
            "t" => (3, 7, 0, 0), "c" => (3, 9, 0, 0), _ => (1, 3, 1, int.Parse(p[1])),
        };
        b.Write((byte)cls); b.Write((byte)type); b.Write(p[0]); b.Write(""); b.Write(0);
        b.Write((byte)rows); b.Write((byte)cols); b.Write(0); b.Write(0);
        for (int k = 0; k < rows * cols; k++) b.Write(0f);
    }
    // technique: name, annotations, one pass: name, annotations, VS 0, PS 1, no render states
    b.Write(1);
    b.Write(tech); b.Write(0); b.Write(1);
    b.Write("P0"); b.Write(0); b.Write(0); b.Write(1); b.Write(false); b.Write(false); b.Write(false);

    var data = body.ToArray();
    int key = unchecked((int)2166136261); // FNV-1a of the body: a distinct effect key per effect
    foreach (var x in data) key = unchecked((key ^ x) * 16777619);
    var mg = new MemoryStream();
    var m = new BinaryWriter(mg);
    m.Write("MGFX"u8); m.Write((byte)10); m.Write((byte)0); m.Write(key); m.Write(data); m.Write("MGFX"u8);
    Xnb(name, "EffectReader", 0, w => { w.Write7BitEncodedInt(1); w.Write((int)mg.Length); w.Write(mg.ToArray()); });
}

static void Code(BinaryWriter b, string glsl)
{
    var bytes = Encoding.ASCII.GetBytes(glsl);
    b.Write(bytes.Length); b.Write(bytes);
}

// XACT: exisle.xgs (categories, cue variables), Wave Bank.xwb (0.1 s of silence), Sound Bank.xsb.
void Xact()
{
    const string Bank = "Wave Bank";
    // --- exisle.xgs: 77-byte header, categories, variables, category names, variable names
    string[] cats = ["Global", "Default", "Music"];
    string[] vars = ["Distance", "OrientationAngle"];
    var g = new MemoryStream();
    var w = new BinaryWriter(g);
    int catOff = 77, varOff = catOff + 10 * cats.Length, catNames = varOff + 13 * vars.Length;
    int varNames = catNames + cats.Sum(c => c.Length + 1);
    w.Write("XGSF"u8); w.Write((ushort)46); w.Write((ushort)42); w.Write((ushort)0); w.Write(0L); w.Write((byte)1);
    w.Write((ushort)cats.Length); w.Write((ushort)vars.Length); w.Write(0); // 23: two unused u16
    w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0); // RPC curves, DSP presets, DSP params
    w.Write(catOff); w.Write(varOff); w.Write(0L); w.Write(0L);
    w.Write(catNames); w.Write(varNames); w.Write(0); w.Write(0); w.Write(0); // RPC, unused, DSP offsets
    foreach (var c in cats)
    {   // max instances 255 (no limit), fade in/out, fade type, unused, volume 0 dB, flags
        w.Write((byte)255); w.Write((ushort)0); w.Write((ushort)0); w.Write((byte)0); w.Write((ushort)0);
        w.Write((byte)0xB4); w.Write((byte)0);
    }
    // cue-instance variables (flags: 1 public | 4 per cue), init, min, max
    w.Write((byte)5); Floats(w, 0, 0, float.MaxValue);
    w.Write((byte)5); Floats(w, 0, 0, 180);
    foreach (var s in cats.Concat(vars)) { w.Write(Encoding.ASCII.GetBytes(s)); w.Write((byte)0); }
    Save("exisle.xgs", g.ToArray());

    // --- Wave Bank.xwb: header with 5 segments, bank data, one 24-byte entry, the PCM data
    int samples = 2205, bytes = samples * 2; // 0.1 s, 22050 Hz, mono, 16-bit
    var x = new MemoryStream();
    w = new BinaryWriter(x);
    w.Write("WBND"u8); w.Write(46); w.Write(44);
    w.Write(52); w.Write(84); // bank data
    w.Write(136); w.Write(24); // entry metadata
    w.Write(0L); w.Write(0L); // seek tables, names
    w.Write(160); w.Write(bytes); // wave data
    w.Write(0); w.Write(1); // flags, entry count
    w.Write(Pad(Bank, 64)); w.Write(24); w.Write(64); w.Write(4); // name, entry size, name size, alignment
    int format = 0 | 1 << 2 | 22050 << 5 | 2 << 23 | 1 << 31; // PCM, mono, rate, block align 2, 16-bit
    w.Write(0); w.Write(format); w.Write(0); w.Write(bytes); w.Write(0); w.Write(0);
    w.Write(new byte[bytes]);
    Save("Wave Bank.xwb", x.ToArray());

    // --- Sound Bank.xsb: 74-byte header, wave bank name, one sound, simple cues, cue names
    var names = Encoding.ASCII.GetBytes(string.Join("\0", cues) + "\0");
    int wbOff = 74, soundOff = wbOff + 64, cueOff = soundOff + 12, namesOff = cueOff + 5 * cues.Length;
    var sb = new MemoryStream();
    w = new BinaryWriter(sb);
    w.Write("SDBK"u8); w.Write((ushort)46); w.Write((ushort)43); w.Write((ushort)0); w.Write(0L); w.Write((byte)1);
    w.Write((ushort)cues.Length); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)cues.Length); // simple, complex, -, total
    w.Write((byte)1); w.Write((ushort)1); w.Write((ushort)names.Length); w.Write((ushort)0); // wave banks, sounds, name bytes
    w.Write(cueOff); w.Write(0); w.Write(namesOff); w.Write(0); w.Write(0); w.Write(0);
    w.Write(wbOff); w.Write(0); w.Write(0); w.Write(soundOff);
    w.Write(Pad(Bank, 64));
    // sound: flags, category 1 (Default), volume 0 dB, pitch, priority, header size, track 0, wave bank 0
    w.Write((byte)0); w.Write((ushort)1); w.Write((byte)0xB4); w.Write((short)0); w.Write((byte)0);
    w.Write((ushort)12); w.Write((ushort)0); w.Write((byte)0);
    foreach (var _ in cues) { w.Write((byte)0); w.Write(soundOff); }
    w.Write(names);
    Save("Sound Bank.xsb", sb.ToArray());
}

static byte[] Pad(string s, int n)
{
    var b = new byte[n];
    Encoding.ASCII.GetBytes(s).CopyTo(b, 0);
    return b;
}
