/*
 * Builds a seven-person tree: rektor over prorektor and dziekan, dziekan over kierownikKatedry and
 * prodziekan, and kierownikKatedry over two staff and rektor itself, which forms a cycle. It then
 * runs the display, counting, flattening and enumerating paths over that tree.
 */
namespace  Kompozyt12
{
    class Program
    {
        static void Main(string[] args)
        {
            Kierownik rektor = new Kierownik("Tomasz", "Wierzbicki", "rektor");
            Pracownik prorektor = new Pracownik("Marek", "Zieliński", "prorektor ds. nauki");
            Kierownik dziekan = new Kierownik("Paweł", "Lis", "dziekan wydziału");
            Pracownik prodziekan = new Pracownik("Ewa", "Górska", "prodziekan ds. studentów");
            Kierownik kierownikKatedry = new Kierownik("Karol", "Mazur", "kierownik katedry");
            Pracownik pierwszyPracownikKatedry = new Pracownik("Robert", "Nowicki", "pracownik katedry");
            Pracownik drugiPracownikKatedry = new Pracownik("Michał", "Kaczmarek", "pracownik katedry");

            rektor.DodajPodwładnego(prorektor);
            rektor.DodajPodwładnego(dziekan);
            dziekan.DodajPodwładnego(kierownikKatedry);
            dziekan.DodajPodwładnego(prodziekan);
            kierownikKatedry.DodajPodwładnego(pierwszyPracownikKatedry);
            kierownikKatedry.DodajPodwładnego(drugiPracownikKatedry);
            
// Tworzenie cyklu w celu sprawdzenia działania odwiedzającyZliczający
            kierownikKatedry.DodajPodwładnego(rektor);
            
            // Prints rektor, prorektor, dziekan, kierownikKatedry, then both staff, then "Wykryto
            // cykl" when rektor comes round again, then prodziekan.
            rektor.PrzyjmijWizytę(new OdwiedzającyWyświetlającyInformacje(), 0);
            
            OdwiedzającyZliczający licznik = new OdwiedzającyZliczający();
            // Prints 7. The second count after ResetujLicznik also gives 7, because the outer
            // visit cleared every mark when it finished.
            rektor.PrzyjmijWizytę(licznik, 0);
            Console.WriteLine(licznik.Licznik);
            
            licznik.ResetujLicznik();
            rektor.PrzyjmijWizytę(licznik, 0);
            Console.WriteLine(licznik.Licznik);
            
            Pracownik[] tablica = rektor.DoTablica();
            
            Console.WriteLine("Iterator");
            
            foreach(Pracownik pracownik in rektor)
            {
            Console.WriteLine(pracownik.ToString());
            }
            
            // Each enumeration flattens the tree again, so every one of these lines also prints
            // "Wykryto cykl" before its count of 7.
            Console.WriteLine(rektor.Count());
            Console.WriteLine(rektor.ToList().Count);
            IEnumerable<string> opisy = from Pracownik pracownik in rektor select pracownik.ToString();
            Console.WriteLine(opisy.ToList().Count);
            Console.WriteLine("----");
            
            IEnumerator<Pracownik> wyliczający = rektor.GetEnumerator();
            while (wyliczający.MoveNext())
            {
                 Console.WriteLine(wyliczający.Current.ToString());
            }

            // Sets the index back to null, so a following MoveNext would start again at element 0
            // of the same snapshot.
            wyliczający.Reset();
        }
   }
}
