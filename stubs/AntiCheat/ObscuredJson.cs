// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): teaches the real LitJson package
// to read ObscuredString and ObscuredInt members from JSON values (the server sends every value as a
// string) and to write them back as plain values. Registered when the program's module loads, so before
// any parsing.
using System.Globalization;
using LitJson;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    static class ObscuredJson
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            JsonMapper.RegisterImporter<string, ObscuredString>(s => s);
            JsonMapper.RegisterImporter<string, ObscuredInt>(s => int.Parse(s, CultureInfo.InvariantCulture));
            JsonMapper.RegisterImporter<int, ObscuredInt>(i => i);
            JsonMapper.RegisterExporter<ObscuredString>((v, w) => w.Write((string)v));
            JsonMapper.RegisterExporter<ObscuredInt>((v, w) => w.Write((int)v));
        }
    }
}
