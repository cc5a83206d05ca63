// Stand-in for the SoftwarePassport copy protection that the program ships under, which can't
// be had here. Like a licence check with no licence server behind it, it refuses every code.
namespace SoftwarePassport
{
    public static class Licence
    {
        public static bool IsValidCode(string code)
        {
            return false;
        }
    }
}
