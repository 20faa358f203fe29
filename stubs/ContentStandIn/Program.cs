// Content stand-in, run by the game's build: MGCB here cannot build songs (no ffmpeg tool),
// effects (no shader compiler) or XACT projects, so this writes them into the game's output
// Content folder in the binary forms MonoGame's readers take:
//  - the 8 songs as .xnb files pointing at one silent .ogg;
//  - the 6 effects as MGFX (OpenGL profile) with the GLSL shaders in Shaders/;
//  - the XACT engine, wave bank and sound bank, with one short silent cue per sound name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Writes silent content into the Content folder named by the first argument, in place of the
/// game's real music, shaders and sound banks. Main writes the songs, then the effects, then the
/// XACT files; songs and effects pass through WriteXnb, which adds the reader list and XNB header
/// around each payload. The effects embed GLSL read from the Shaders folder beside the program, and
/// the sound bank sends every cue to the single wave in the wave bank.
/// </summary>
static class Program
{
    static string shaderDir;

    static int Main(string[] args)
    {
        string content = args[0];
        shaderDir = Path.Combine(AppContext.BaseDirectory, "Shaders");

        WriteSongs(Path.Combine(content, "Assets", "Sounds"));
        WriteEffects(Path.Combine(content, "Assets", "FX"));
        WriteXact(Path.Combine(content, "Assets", "SoundEngine"));
        return 0;
    }

    // ------------------------------------------------------------------ .xnb wrapper

    static void WriteXnb(string path, string[] readers, Action<BinaryWriter> payload)
    {
        var body = new MemoryStream();
        var w = new BinaryWriter(body);
        w.Write7BitEncodedInt(readers.Length);
        foreach (string reader in readers)
        {
            w.Write("Microsoft.Xna.Framework.Content." + reader);
            w.Write(0);
        }
        w.Write7BitEncodedInt(0);   // shared resources
        w.Write7BitEncodedInt(1);   // the object is read by the first reader
        payload(w);
        w.Flush();

        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var f = new BinaryWriter(File.Create(path)))
        {
            f.Write(Encoding.ASCII.GetBytes("XNB"));
            f.Write((byte)'d');
            f.Write((byte)5);
            f.Write((byte)0);
            f.Write((int)(10 + body.Length));
            f.Write(body.ToArray());
        }
    }

    // ------------------------------------------------------------------ songs

    static void WriteSongs(string sounds)
    {
        Directory.CreateDirectory(sounds);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "silence.ogg"), Path.Combine(sounds, "silence.ogg"), true);

        string[] songs = { "GameTracks/sourceControlMenu", "GameTracks/sourceControlLevel1", "GameTracks/sourceControlLevel2",
                           "GameTracks/sourceControlLevel3", "GameTracks/sourceControlLevel4", "GameTracks/sourceControlBoss",
                           "IntroScreen/ModemBefore", "IntroScreen/8BitTrack" };
        foreach (string song in songs)
        {
            // All 8 song files name the same silent .ogg and a fixed duration of 1000 ms, so no
            // track holds real music, whatever its name.
            WriteXnb(Path.Combine(sounds, song + ".xnb"), new[] { "SongReader", "Int32Reader" }, w =>
            {
                w.Write("../silence.ogg");      // relative to the song's own folder
                w.Write7BitEncodedInt(2);       // duration, read by Int32Reader
                w.Write(1000);
            });
        }
    }

    // ------------------------------------------------------------------ effects (MGFX 10)

    const byte Scalar = 0, Vector = 1, Matrix = 2, Object = 3;
    const byte Single = 3, Texture2D = 7;

    class Param
    {
        public byte Class, Type, Rows, Columns;
        public string Name;
        public int Elements;
    }

    static Param Float(string name) { return new Param { Class = Scalar, Type = Single, Rows = 1, Columns = 1, Name = name }; }
    static Param Vec(string name, byte columns) { return new Param { Class = Vector, Type = Single, Rows = 1, Columns = columns, Name = name }; }
    static Param Texture(string name) { return new Param { Class = Object, Type = Texture2D, Name = name }; }

    class Sampler { public byte Slot, Parameter; public string Name; }

    class Shader
    {
        public bool IsVertex;
        public string File;
        public Sampler[] Samplers = new Sampler[0];
        public byte[] CBuffers = new byte[0];
    }

    /// <summary>A constant buffer: its GLSL uniform name and, per member, the parameter and its 16-byte slot.</summary>
    class CBuffer
    {
        public string Name;
        public int Slots;
        public int[] Parameters, FirstSlots;
    }

    static void WriteEffects(string fx)
    {
        var texture = Texture("Texture");

        // Unlike a built effect, this one has a pixel shader named PassThrough and no constant
        // buffers. Every float parameter written below starts at zero (see WriteParameter), so the
        // game's own settings are the only values these effects get.
        WriteEffect(Path.Combine(fx, "GameObjects", "BloomEffect.xnb"), 1,
            new[] { texture }, new CBuffer[0],
            new[] { PixelShader("PassThrough", new[] { new Sampler { Slot = 0, Name = "TextureSampler", Parameter = 0 } }) });

        WriteEffect(Path.Combine(fx, "GameObjects", "BloomExtract.xnb"), 2,
            new[] { Float("BloomThreshold"), texture },
            new[] { new CBuffer { Name = "ps_uniforms_vec4", Slots = 1, Parameters = new[] { 0 }, FirstSlots = new[] { 0 } } },
            new[] { PixelShader("BloomExtract", new[] { new Sampler { Slot = 0, Name = "TextureSampler", Parameter = 1 } }, 0) });

        var offsets = Vec("SampleOffsets", 2);
        offsets.Elements = 15;
        var weights = Float("SampleWeights");
        weights.Elements = 15;
        WriteEffect(Path.Combine(fx, "GameObjects", "GaussianBlur.xnb"), 3,
            new[] { offsets, weights, texture },
            new[] { new CBuffer { Name = "ps_uniforms_vec4", Slots = 30, Parameters = new[] { 0, 1 }, FirstSlots = new[] { 0, 15 } } },
            new[] { PixelShader("GaussianBlur", new[] { new Sampler { Slot = 0, Name = "TextureSampler", Parameter = 2 } }, 0) });

        WriteEffect(Path.Combine(fx, "GameObjects", "BloomCombine.xnb"), 4,
            new[] { Float("BloomIntensity"), Float("BaseIntensity"), Float("BloomSaturation"), Float("BaseSaturation"),
                    Texture("BloomTexture"), Texture("BaseTexture") },
            new[] { new CBuffer { Name = "ps_uniforms_vec4", Slots = 4, Parameters = new[] { 0, 1, 2, 3 }, FirstSlots = new[] { 0, 1, 2, 3 } } },
            new[] { PixelShader("BloomCombine", new[] { new Sampler { Slot = 0, Name = "BloomSampler", Parameter = 4 },
                                                         new Sampler { Slot = 1, Name = "BaseSampler", Parameter = 5 } }, 0) });

        var projection = new Param { Class = Matrix, Type = Single, Rows = 4, Columns = 4, Name = "xProjection" };
        WriteEffect(Path.Combine(fx, "Backgrounds", "pointLight.xnb"), 5,
            new[] { projection, Texture("xTexture"), Vec("xLightPosition", 4), Float("xLightRadius"), Vec("xLightColor", 4), Float("xLightIntensity") },
            new[] { new CBuffer { Name = "vs_uniforms_vec4", Slots = 4, Parameters = new[] { 0 }, FirstSlots = new[] { 0 } },
                    new CBuffer { Name = "ps_uniforms_vec4", Slots = 4, Parameters = new[] { 2, 3, 4, 5 }, FirstSlots = new[] { 0, 1, 2, 3 } } },
            new[] { new Shader { IsVertex = true, File = "PointLight.vert.glsl", CBuffers = new byte[] { 0 } },
                    PixelShader("PointLight", new[] { new Sampler { Slot = 0, Name = "xTextureSampler", Parameter = 1 } }, 1) });

        WriteEffect(Path.Combine(fx, "Menu", "lighting.xnb"), 6,
            new[] { Texture("lightMask"), texture }, new CBuffer[0],
            new[] { PixelShader("Lighting", new[] { new Sampler { Slot = 0, Name = "TextureSampler", Parameter = 1 },
                                                     new Sampler { Slot = 1, Name = "LightMaskSampler", Parameter = 0 } }) });
    }

    static Shader PixelShader(string name, Sampler[] samplers, params byte[] cbuffers)
    {
        return new Shader { File = name + ".frag.glsl", Samplers = samplers, CBuffers = cbuffers };
    }

    /// <summary>
    /// One technique with one pass. With a vertex shader the pass uses shader 0 and 1; without
    /// one it takes SpriteBatch's vertex shader and only sets the pixel shader 0.
    /// </summary>
    static void WriteEffect(string path, int key, Param[] parameters, CBuffer[] cbuffers, Shader[] shaders)
    {
        var mgfx = new MemoryStream();
        var w = new BinaryWriter(mgfx);
        w.Write(Encoding.ASCII.GetBytes("MGFX"));
        w.Write((byte)10);
        w.Write((byte)0);        // OpenGL profile
        w.Write(key);

        w.Write(cbuffers.Length);
        foreach (CBuffer cb in cbuffers)
        {
            w.Write(cb.Name);
            w.Write((short)(cb.Slots * 16));
            w.Write(cb.Parameters.Length);
            for (int i = 0; i < cb.Parameters.Length; i++)
            {
                w.Write(cb.Parameters[i]);
                w.Write((ushort)(cb.FirstSlots[i] * 16));
            }
        }

        w.Write(shaders.Length);
        foreach (Shader shader in shaders)
        {
            byte[] glsl = File.ReadAllBytes(Path.Combine(shaderDir, shader.File));
            w.Write(shader.IsVertex);
            w.Write(glsl.Length);
            w.Write(glsl);
            w.Write((byte)shader.Samplers.Length);
            foreach (Sampler s in shader.Samplers)
            {
                w.Write((byte)0);          // 2D
                w.Write(s.Slot);           // texture slot
                w.Write(s.Slot);           // sampler slot
                w.Write(false);            // no sampler state of its own
                w.Write(s.Name);
                w.Write(s.Parameter);
            }
            w.Write((byte)shader.CBuffers.Length);
            w.Write(shader.CBuffers);
            if (shader.IsVertex)
            {
                w.Write((byte)2);
                WriteAttribute(w, "vs_v0", 0);     // Position
                WriteAttribute(w, "vs_v1", 2);     // TextureCoordinate
            }
            else
            {
                w.Write((byte)0);
            }
        }

        w.Write(parameters.Length);
        foreach (Param p in parameters)
        {
            WriteParameter(w, p);
        }

        w.Write(1);                      // techniques
        w.Write("Technique1");
        w.Write(0);
        w.Write(1);                      // passes
        w.Write("Pass1");
        w.Write(0);
        bool hasVertexShader = shaders[0].IsVertex;
        w.Write(hasVertexShader ? 0 : -1);
        w.Write(hasVertexShader ? 1 : 0);
        w.Write(false);
        w.Write(false);
        w.Write(false);

        w.Write(Encoding.ASCII.GetBytes("MGFX"));
        w.Flush();

        WriteXnb(path, new[] { "EffectReader" }, x =>
        {
            x.Write((int)mgfx.Length);
            x.Write(mgfx.ToArray());
        });
    }

    static void WriteAttribute(BinaryWriter w, string name, byte usage)
    {
        w.Write(name);
        w.Write(usage);
        w.Write((byte)0);
        w.Write((short)0);
    }

    static void WriteParameter(BinaryWriter w, Param p)
    {
        w.Write(p.Class);
        w.Write(p.Type);
        w.Write(p.Name);
        w.Write("");                     // semantic
        w.Write(0);                      // annotations
        w.Write(p.Rows);
        w.Write(p.Columns);
        w.Write(p.Elements);
        for (int i = 0; i < p.Elements; i++)
        {
            WriteParameter(w, new Param { Class = p.Class, Type = p.Type, Rows = p.Rows, Columns = p.Columns, Name = "" });
        }
        w.Write(0);                      // struct members
        if (p.Type == Single && p.Elements == 0)
        {
            for (int i = 0; i < p.Rows * p.Columns; i++)
            {
                w.Write(0f);
            }
        }
    }

    // ------------------------------------------------------------------ XACT

    const string WaveBankName = "Wave Bank";
    static readonly string[] Categories = { "Music", "SFX", "VOX" };

    // Every cue Sounds.LoadContent registers or the game plays; the spoken announcements go in VOX.
    static readonly string[] SfxCues = { "smashSoundA", "smashSoundB", "spacer", "typing", "nodeDrop", "introSpin",
        "trojanTimer", "trojanAttack", "shieldReceived", "gameOver", "trojanHunter", "clickGo", "menuItemSelect",
        "menuRingClick", "playUponEnterRings", "returnToMenu", "ouchMyDiodes" };
    static readonly string[] VoxCues = { "foundSourceControl", "firewallSecured", "loadingSourceControl", "loadingTrojan",
        "serverLost", "systemSecured", "terminalDestroyed", "terminalHacked", "firewallSafe" };

    static void WriteXact(string dir)
    {
        Directory.CreateDirectory(dir);
        WriteEngine(Path.Combine(dir, "SourceControlSE.xgs"));
        WriteWaveBank(Path.Combine(dir, "Wave Bank.xwb"));
        WriteSoundBank(Path.Combine(dir, "Sound Bank.xsb"));
    }

    static void WriteXactHeader(BinaryWriter w, string magic, ushort formatVersion)
    {
        w.Write(Encoding.ASCII.GetBytes(magic));
        w.Write((ushort)45);             // tool version
        w.Write(formatVersion);
        w.Write((ushort)0);              // crc
        w.Write(0L);                     // last modified
        w.Write((byte)1);                // platform
    }

    static void WriteEngine(string path)
    {
        const int headerSize = 77;
        const int catsOffset = headerSize;
        int namesOffset = catsOffset + Categories.Length * 10;
        using (var w = new BinaryWriter(File.Create(path)))
        {
            WriteXactHeader(w, "XGSF", 42);
            w.Write((ushort)Categories.Length);
            w.Write((ushort)0);              // variables
            w.Write((ushort)0);
            w.Write((ushort)0);
            w.Write((ushort)0);              // RPC curves
            w.Write((ushort)0);              // DSP presets
            w.Write((ushort)0);              // DSP parameters
            w.Write(catsOffset);
            w.Write(namesOffset);            // variables (none)
            w.Write(0);
            w.Write(0);
            w.Write(0);
            w.Write(0);
            w.Write(namesOffset);            // category names
            w.Write(namesOffset);            // variable names (none)
            w.Write(0);                      // RPC
            w.Write(0);                      // DSP presets
            w.Write(0);                      // DSP parameters
            foreach (string unused in Categories)
            {
                w.Write((byte)0xFF);         // max instances
                w.Write((ushort)0);          // fade in
                w.Write((ushort)0);          // fade out
                w.Write((byte)0);            // instance flags
                w.Write((ushort)0xFFFF);     // parent
                w.Write((byte)0xB4);         // volume, about 0 dB
                w.Write((byte)0);            // visibility
            }
            foreach (string name in Categories)
            {
                w.Write(Encoding.ASCII.GetBytes(name));
                w.Write((byte)0);
            }
        }
    }

    /// <summary>One silent wave: 0.1 s of 16-bit mono PCM at 22050 Hz.</summary>
    static void WriteWaveBank(string path)
    {
        const int rate = 22050, blockAlign = 2;
        // Example: 22050 / 10 = 2205 samples, times 2 bytes = 4410 zero bytes, which is 0.1 s of
        // silence. This is the only wave in the bank.
        byte[] wave = new byte[rate / 10 * blockAlign];
        const int bankOffset = 52, bankLength = 96, entryOffset = bankOffset + bankLength, entryLength = 24;
        const int dataOffset = entryOffset + entryLength;
        using (var w = new BinaryWriter(File.Create(path)))
        {
            w.Write(Encoding.ASCII.GetBytes("WBND"));
            w.Write(46);                     // version
            w.Write(44);                     // header version
            w.Write(bankOffset); w.Write(bankLength);
            w.Write(entryOffset); w.Write(entryLength);
            w.Write(0); w.Write(0);
            w.Write(0); w.Write(0);          // entry names: none
            w.Write(dataOffset); w.Write(wave.Length);

            w.Write(0);                      // flags
            w.Write(1);                      // entries
            w.Write(Fixed(WaveBankName, 64));
            w.Write(entryLength);
            w.Write(0);                      // entry name size
            w.Write(4);                      // alignment
            w.Write(new byte[bankLength - 84]);

            w.Write(0);                      // flags and duration
            w.Write((uint)(0 | (1 << 2) | (rate << 5) | (blockAlign << 23) | (1u << 31)));
            w.Write(0);                      // offset in the wave data
            w.Write(wave.Length);
            w.Write(0);                      // loop start
            w.Write(0);                      // loop length

            w.Write(wave);
        }
    }

    static void WriteSoundBank(string path)
    {
        var cues = new List<string>(SfxCues);
        cues.AddRange(VoxCues);
        byte[] names = Encoding.ASCII.GetBytes(string.Join("\0", cues) + "\0");

        const int headerSize = 74 + 64;
        const int waveBankNamesOffset = headerSize;
        const int cueNamesOffset = waveBankNamesOffset + 64;
        int simpleCuesOffset = cueNamesOffset + names.Length;
        int soundsOffset = simpleCuesOffset + cues.Count * 5;
        using (var w = new BinaryWriter(File.Create(path)))
        {
            WriteXactHeader(w, "SDBK", 43);
            w.Write((ushort)cues.Count);     // simple cues
            w.Write((ushort)0);              // complex cues
            w.Write((ushort)0);
            w.Write((ushort)cues.Count);     // all cues
            w.Write((byte)1);                // wave banks
            w.Write((ushort)cues.Count);     // sounds
            w.Write((ushort)names.Length);
            w.Write((ushort)0);
            w.Write(simpleCuesOffset);
            w.Write(0);                      // complex cues
            w.Write(cueNamesOffset);
            w.Write(0);
            w.Write(0);                      // variation tables
            w.Write(0);
            w.Write(waveBankNamesOffset);
            w.Write(0);                      // cue name hash table
            w.Write(0);                      // cue name hash values
            w.Write(soundsOffset);
            w.Write(Fixed("Sound Bank", 64));

            w.Write(Fixed(WaveBankName, 64));
            w.Write(names);
            for (int i = 0; i < cues.Count; i++)
            {
                w.Write((byte)0);            // flags
                w.Write(soundsOffset + i * 12);
            }
            // Every cue gets a simple sound that plays wave 0, so all 26 cues play the same 0.1 s
            // of silence. Only the category differs: index 1 (SFX) for the first 17 names and
            // index 2 (VOX) for the last 9.
            for (int i = 0; i < cues.Count; i++)
            {
                w.Write((byte)0);            // simple sound
                w.Write((ushort)(i < SfxCues.Length ? 1 : 2));   // category: SFX or VOX
                w.Write((byte)0xB4);         // volume
                w.Write((short)0);           // pitch
                w.Write((byte)0);            // priority
                w.Write((ushort)0);          // filter
                w.Write((ushort)0);          // wave index
                w.Write((byte)0);            // wave bank index
            }
        }
    }

    static byte[] Fixed(string text, int length)
    {
        byte[] bytes = new byte[length];
        Encoding.ASCII.GetBytes(text).CopyTo(bytes, 0);
        return bytes;
    }
}
