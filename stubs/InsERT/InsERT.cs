// Stand-in for the ERP's COM type library (InsERT): a plain declaration of the types and members
// that ConnectionsSettings calls, so the program builds. The real classes are COM objects that the
// program activates by CLSID; Mono can't do that on Linux, so nothing here is ever instantiated.
namespace InsERT
{
    public enum AutentykacjaEnum
    {
        gtaAutentykacjaWindows = 0,
        gtaAutentykacjaMieszana = 1,
    }

    public enum ProduktEnum
    {
        gtaProduktSubiekt = 1,
    }

    public interface _GT
    {
        string Serwer { get; set; }
        AutentykacjaEnum Autentykacja { get; set; }
        string Uzytkownik { get; set; }
        string UzytkownikHaslo { get; set; }
        string Baza { get; set; }
        ProduktEnum Produkt { get; set; }
        string Operator { get; set; }
        string OperatorHaslo { get; set; }
        object Uruchom(int optymalizacja, int tryb);
    }

    public interface GT : _GT
    {
    }

    public interface Dodatki
    {
        string Szyfruj(string tekst);
    }

    public interface Subiekt
    {
        void Zakoncz();
    }
}
