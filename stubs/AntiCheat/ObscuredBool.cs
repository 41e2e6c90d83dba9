// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredBool. The project only
// names it in using aliases and never holds one, so it has no members here.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredBool
    {
    }
}
