/*
 * Counts visits: each Odwiedź call adds one to Licznik, and ResetujLicznik sets it back to zero.
 */
namespace Kompozyt12
{
    public class OdwiedzającyZliczający : IOdwiedzający
    {
        public int Licznik
        {
            get;
            private set;
        } = 0;

        public void Odwiedź(Pracownik pracownik) => Licznik++;

        public void ResetujLicznik() => Licznik = 0;
    }
}
