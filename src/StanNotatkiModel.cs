namespace StanyMinimalne
{
    /// <summary>
    /// Jedna wartość zapisana przy notatce (wiersz stanyminimalne_NotatkiStan).
    /// </summary>
    public class StanNotatkiModel
    {
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Wartosc { get; set; }
    }
}
