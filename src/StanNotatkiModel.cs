namespace StanyMinimalne
{
    /// <summary>
    /// Three nullable strings; every property starts null until assigned.
    /// </summary>
    public class StanNotatkiModel
    {
        public string Kod { get; set; } = null;
        public string Nazwa { get; set; } = null;
        public string Wartosc { get; set; } = null;
    }
}
