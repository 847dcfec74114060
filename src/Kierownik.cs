/*
 * Builds a Kierownik node that holds subordinates and walks them depth-first, visiting the manager
 * before its subordinates. Each visited node gets an odwiedzony mark, so a node reached again
 * through a cycle is skipped with a console message. When the outermost visit ends, Resetuj clears
 * the marks. Enumeration flattens the subtree with a collecting visitor and then reads that
 * snapshot.
 */
using System.Collections;

namespace Kompozyt12
{
    public class Kierownik : Pracownik, IEnumerable<Pracownik>
    {
            /// <summary>
            /// Static, so every Kierownik shares it. It is set once, on the first visit of any
            /// manager, and then used to recognise the outermost call.
            /// </summary>
            private static int? głębokośćPierwszegoKierownika;
            private List<Pracownik> podwładni = new List<Pracownik>();

            public Kierownik(string imię, string nazwisko, string stanowisko, Pracownik[] podwładni = null) :
                base(imię, nazwisko, stanowisko)
            {
                if (podwładni != null && podwładni.Length > 0)
                    this.podwładni.AddRange(podwładni);
            }

            public void DodajPodwładnego(Pracownik podwładny)
            {
                if (podwładny != null)
                    podwładni.Add(podwładny);
            }

            public override void PrzyjmijWizytę(IOdwiedzający odwiedzający, int głębokość = 0)
            {
                if (głębokośćPierwszegoKierownika == null)
                    głębokośćPierwszegoKierownika = głębokość;
                
                base.PrzyjmijWizytę(odwiedzający, głębokość);
                
                foreach (Pracownik p in podwładni)
                    if (!p.odwiedzony)
                    {
                        p.PrzyjmijWizytę(odwiedzający, głębokość + 1);
                    }
                    else Console.WriteLine("Wykryto cykl");

                // Only the call at that depth clears the marks. Nested calls leave them in place,
                // so cycles stay detectable until the traversal ends.
                if (głębokość == głębokośćPierwszegoKierownika)
                    Resetuj();
            }

            public override void Resetuj()
            {
                base.Resetuj();
                
                // Only marked subordinates are reset, which stops the recursion when a cycle leads
                // back to a node that is already cleared.
                foreach (Pracownik p in podwładni)
                    if (p.odwiedzony) p.Resetuj();
            }

            public IEnumerator<Pracownik> GetEnumerator()
            {
                return new IteratorPodwładnych(this);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator(); 
            }   
    }

    internal class IteratorPodwładnych : IEnumerator<Pracownik>
    {
        private List<Pracownik> lista;
        private int? indeksBieżącegoElementu = null;
        public IteratorPodwładnych(Kierownik kierownik)
        {
            // The list is built eagerly here, so this enumerator does not see changes made to the
            // tree afterwards.
            OdwiedzającySpłaszczający spłaszczający = new OdwiedzającySpłaszczający();
            kierownik.PrzyjmijWizytę(spłaszczający, 0);
            lista = spłaszczający.Tablica.ToList();
        }

        public Pracownik Current =>
            lista[indeksBieżącegoElementu ?? 0];

        object IEnumerator.Current => Current;

        public void Dispose()
        {
            // Brak zasobów niezarządzalnych 
        }

        /// <summary>
        /// Null means not started, so the first call moves to index 0. With 7 elements, the eighth
        /// call reaches 7 and returns false.
        /// </summary>
        public bool MoveNext()
        {
            indeksBieżącegoElementu = (indeksBieżącegoElementu == null) ? 
                0 : indeksBieżącegoElementu + 1;
            return indeksBieżącegoElementu < lista.Count;
        }

        public void Reset()
        {
            indeksBieżącegoElementu = null;
        }
    }
}
