// Plain stand-in for TFMCheck, the tax authority's own check of an economic number (TIN). Its rule
// is not published and no package registry serves the library, so this only admits the form that
// FullMethod.isValidateTIN hands it: twelve digits. It does not know which numbers the authority
// has issued.
namespace TFMCheck
{
    public class Control
    {
        public bool TINCheck(string tin)
        {
            if (tin == null || tin.Length != 12) return false;
            foreach (char c in tin)
                if (c < '0' || c > '9') return false;
            return true;
        }
    }
}
