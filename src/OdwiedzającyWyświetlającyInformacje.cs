/*
 * Prints each visited Pracownik's ToString text on its own line.
 */
namespace Kompozyt12
{
    public class OdwiedzającyWyświetlającyInformacje : IOdwiedzający
    {
        public void Odwiedź(Pracownik pracownik) 
        => Console.WriteLine(pracownik.ToString());
        
    }
}
