/*
 * Compares two byte arrays element by element. Two nulls count as equal, while a single null or a
 * difference in length counts as unequal.
 */
namespace ArmDll.Helpers
{
    public class MassiveEquals
    {
        public static bool equal(byte[] first, byte[] second)
        {
            if (first == null && second == null) return(true);
            if (first == null) return (false);
            if (second == null) return (false);

            if (first.Length != second.Length) return (false);
            
            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i]) return (false);
            }
            return (true);
        }
    }

}
