/*
 * Contract for visitors that receive one Pracownik per call.
 */
namespace Kompozyt12;

public interface IOdwiedzający
{
    void Odwiedź(Pracownik pracownik);
}
