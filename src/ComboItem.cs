namespace StanyMinimalne
{
    /// <summary>
    /// Pozycja listy rozwijanej: tekst pokazywany, wartość (identyfikator) i wartość dodatkowa.
    /// </summary>
    public class ComboItem
    {
        public string Text { get; set; }
        public object Value { get; set; }
        public object ValueEx { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
