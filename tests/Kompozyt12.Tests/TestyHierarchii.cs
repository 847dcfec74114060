/*
 * Tests for a staff hierarchy of Pracownik and Kierownik objects, covering what the entry point
 * prints, what three visitors produce, how DoTablica and enumeration behave, and how reaching a
 * person twice in one walk is reported. Every call that may print goes through Przechwyć, which
 * swaps Console.Out for a buffer so the text can be compared exactly. Cykl builds a small tree
 * whose last manager points back to the root, and most tests walk it from that root.
 */
using Kompozyt12;
using Xunit;

// Walks print "Wykryto cykl" and share static state, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kompozyt12.Tests
{
    public class TestyHierarchii
    {
        /// <summary>
        /// Restores the previous writer in finally, so an action that throws does not leave later
        /// tests writing into this buffer. Returns everything printed during the action.
        /// </summary>
        private static string Przechwyć(Action akcja)
        {
            TextWriter poprzedni = Console.Out;
            StringWriter bufor = new StringWriter();
            Console.SetOut(bufor);
            try { akcja(); }
            finally { Console.SetOut(poprzedni); }
            return bufor.ToString();
        }

        /// <summary>
        /// Appends Environment.NewLine to each string, matching Console.WriteLine output:
        /// Linie("a", "b") gives "a", newline, "b", newline.
        /// </summary>
        private static string Linie(params string[] linie) =>
            string.Concat(linie.Select(l => l + Environment.NewLine));

        // szef → (a, k → (b, szef)): a cycle back to the root. A Kierownik enumerates himself, so
        // sequences of people are compared with SequenceEqual, not Assert.Equal.
        private static Kierownik Cykl(out Pracownik a, out Kierownik k, out Pracownik b)
        {
            Kierownik szef = new Kierownik("Jan", "Szef", "rektor");
            a = new Pracownik("Anna", "A", "prorektor");
            b = new Pracownik("Bartosz", "B", "pracownik");
            k = new Kierownik("Kamil", "K", "dziekan", new[] { b });
            szef.DodajPodwładnego(a);
            szef.DodajPodwładnego(k);
            k.DodajPodwładnego(szef);
            return szef;
        }

        [Fact]
        public void ProgramWypisujeCałyPokaz()
        {
            string[] osoby =
            {
                "Tomasz Wierzbicki (rektor)",
                "Marek Zieliński (prorektor ds. nauki)",
                "Paweł Lis (dziekan wydziału)",
                "Karol Mazur (kierownik katedry)",
                "Robert Nowicki (pracownik katedry)",
                "Michał Kaczmarek (pracownik katedry)",
            };
            string prodziekan = "Ewa Górska (prodziekan ds. studentów)";
            string cykl = "Wykryto cykl";

            // Runs the assembly's own entry point with an empty argument array, so the whole demo
            // program prints into the capture.
            string wynik = Przechwyć(() =>
                typeof(Pracownik).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));

            // The six-person listing appears three times, with cycle messages, counts, "Iterator"
            // and "----" in between. Every line must match in order.
            string oczekiwany =
                Linie(osoby) + Linie(cykl, prodziekan, cykl, "7", cykl, "7", cykl, "Iterator", cykl)
                + Linie(osoby) + Linie(prodziekan, cykl, "7", cykl, "7", cykl, "7", "----", cykl)
                + Linie(osoby) + Linie(prodziekan);
            Assert.Equal(oczekiwany, wynik);
        }

        [Fact]
        public void WyświetlającyWypisujeOsobyWKolejnościObchodu()
        {
            Kierownik szef = Cykl(out _, out _, out _);

            string wynik = Przechwyć(() =>
                szef.PrzyjmijWizytę(new OdwiedzającyWyświetlającyInformacje(), 0));

            // A depth-first walk prints each person before their subordinates. Bartosz's
            // subordinate Jan is already visited, so the walk prints "Wykryto cykl" instead of
            // listing Jan again.
            Assert.Equal(Linie("Jan Szef (rektor)", "Anna A (prorektor)", "Kamil K (dziekan)",
                "Bartosz B (pracownik)", "Wykryto cykl"), wynik);
        }

        [Fact]
        public void ZliczającyLiczyKażdegoRazNaObchódIKolejnyObchódOdNowa()
        {
            Kierownik szef = Cykl(out _, out _, out _);
            OdwiedzającyZliczający licznik = new OdwiedzającyZliczający();

            Przechwyć(() => szef.PrzyjmijWizytę(licznik, 0));
            // Jan is reached twice but counted once, giving 4.
            Assert.Equal(4, licznik.Licznik);

            // Without the reset the total would grow to 8. The second 4 shows each walk starts
            // from a clean state.
            licznik.ResetujLicznik();
            Przechwyć(() => szef.PrzyjmijWizytę(licznik, 0));
            Assert.Equal(4, licznik.Licznik);
        }

        [Fact]
        public void DoTablicaDajeKopięWKolejnościObchodu()
        {
            Kierownik szef = Cykl(out Pracownik a, out Kierownik k, out Pracownik b);
            OdwiedzającySpłaszczający spłaszczający = new OdwiedzającySpłaszczający();

            Pracownik[] tablica = null;
            // Captured because DoTablica prints the cycle message while it collects people.
            Przechwyć(() => tablica = szef.DoTablica());
            Assert.True(new Pracownik[] { szef, a, k, b }.SequenceEqual(tablica));

            Przechwyć(() => szef.PrzyjmijWizytę(spłaszczający, 0));
            // Element 0 still holds szef after being set to null, so each read of Tablica returns
            // a new array.
            spłaszczający.Tablica[0] = null;
            Assert.Same(szef, spłaszczający.Tablica[0]);
        }

        [Fact]
        public void WyliczanieDajeMigawkęCałejHierarchii()
        {
            Kierownik szef = Cykl(out Pracownik a, out Kierownik k, out Pracownik b);
            Pracownik[] wszyscy = { szef, a, k, b };

            IEnumerator<Pracownik> wyliczający = null;
            // The query uses an explicit cast to Pracownik. Counting and listing both see four
            // people, with the revisited root left out.
            Przechwyć(() =>
            {
                Assert.True(wszyscy.SequenceEqual(szef.ToList()));
                Assert.Equal(4, (from Pracownik p in szef select p).Count());
                wyliczający = szef.GetEnumerator();
            });
            // Nowy is added after GetEnumerator but before the first MoveNext, and is not yielded.
            // The enumerator therefore keeps the people collected when it was created.
            k.DodajPodwładnego(new Pracownik("Nowy", "N", "pracownik"));

            List<Pracownik> odczytani = new List<Pracownik>();
            while (wyliczający.MoveNext()) odczytani.Add(wyliczający.Current);
            Assert.True(wszyscy.SequenceEqual(odczytani));

            // After Reset, the first MoveNext returns the root again.
            wyliczający.Reset();
            Assert.True(wyliczający.MoveNext());
            Assert.Same(szef, wyliczający.Current);
        }

        [Fact]
        public void WęzełOsiągalnyDwiemaDrogamiJestCyklemIFlagiSąCzyszczone()
        {
            // Wiktor is reached through both P and D. The second arrival is reported as a cycle,
            // and the count is 4: S, P, Wiktor, D.
            Pracownik wspólny = new Pracownik("Wiktor", "W", "pracownik");
            Kierownik pierwszy = new Kierownik("P", "P", "kierownik", new[] { wspólny });
            Kierownik drugi = new Kierownik("D", "D", "kierownik", new[] { wspólny });
            Kierownik szef = new Kierownik("S", "S", "rektor", new Pracownik[] { pierwszy, drugi });
            OdwiedzającyZliczający licznik = new OdwiedzającyZliczający();

            string wynik = Przechwyć(() => szef.PrzyjmijWizytę(licznik, 0));
            Assert.Equal(Linie("Wykryto cykl"), wynik);
            Assert.Equal(4, licznik.Licznik);

            licznik.ResetujLicznik();
            // A new walk from drugi counts drugi and Wiktor, so marks left by the first walk do
            // not block them.
            Przechwyć(() => drugi.PrzyjmijWizytę(licznik, 0));
            Assert.Equal(2, licznik.Licznik);
        }

        [Fact]
        public void PustyPodwładnyNikogoNieDodaje()
        {
            // Adding null adds no one. Since a Kierownik enumerates himself, each manager yields
            // exactly one element.
            Kierownik bezTablicy = new Kierownik("A", "A", "kierownik");
            Kierownik zPustą = new Kierownik("B", "B", "kierownik", new Pracownik[0]);
            bezTablicy.DodajPodwładnego(null);

            Assert.Single(bezTablicy);
            Assert.Single(zPustą);
        }
    }
}
