/*
 * DoTablica flattens a Kierownik subtree into an array in visit order, starting at depth zero.
 */
namespace Kompozyt12
{
    public static class Rozszerzenia
    {
        public static Pracownik[] DoTablica(this Kierownik kierownik)
        {
            var odwiedzający = new OdwiedzającySpłaszczający();
            kierownik.PrzyjmijWizytę(odwiedzający);
            return odwiedzający.Tablica;
        }
    }
}
