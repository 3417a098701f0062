namespace MiroVel.QuickCode2010
{
    /// <summary>A language that has a Text Editor page in the IDE</summary>
    public class QuickCodeLanguage
    {
        public QuickCodeLanguage(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
