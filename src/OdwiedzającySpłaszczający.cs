/*
 * Collects each visited Pracownik in visit order. Tablica returns a new array copy of that list
 * every time it is read.
 */
namespace Kompozyt12
{
    public class OdwiedzającySpłaszczający : IOdwiedzający
    {
        private List<Pracownik> pracownicy = new List<Pracownik>();

        public void Odwiedź(Pracownik pracownik)
        {
            pracownicy.Add(pracownik);
        }

        public Pracownik[] Tablica
        {
            get { return pracownicy.ToArray(); }
        }
    }
}
