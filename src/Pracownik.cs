/*
 * Leaf employee holding a name, surname and position, formatted as "name surname (position)". It
 * carries the odwiedzony mark that Kierownik reads to skip revisits and that Resetuj clears.
 */
namespace Kompozyt12
{
    public class Pracownik
    {
        private string imię;
        private string nazwisko;
        private string stanowisko;
        protected internal bool odwiedzony = false;

        public Pracownik(string imię, string nazwisko, string stanowisko)
        {
            this.imię = imię;
            this.nazwisko = nazwisko;
            this.stanowisko = stanowisko;
        }

        public override string ToString()
        {
            return $"{imię} {nazwisko} ({stanowisko})";
        }

       protected void zróbWcięcie(int głębokość)
       {
           for (int g = 0; g < głębokość; g++) Console.Write("  ");
       }
        /// <summary>
        /// The visitor sees the node before it is marked. The mark then blocks later visits until
        /// Resetuj runs.
        /// </summary>
        public virtual void PrzyjmijWizytę(IOdwiedzający odwiedzający, int głębokość)
        {
            odwiedzający.Odwiedź(this);
            odwiedzony = true;
        }

        public virtual void Resetuj()
        {
            odwiedzony = false;
        }
    }    
}
