// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): the random keys each obscured
// value is encoded with.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    static class ObscuredKey
    {
        public static int NewKey()
        {
            return System.Security.Cryptography.RandomNumberGenerator.GetInt32(1, int.MaxValue);
        }
    }
}
