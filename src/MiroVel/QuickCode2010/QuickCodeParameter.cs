namespace MiroVel.QuickCode2010
{
    /// <summary>An argument of a quickcode pattern, written %%name%% or %%name?%% when optional</summary>
    public class QuickCodeParameter
    {
        public QuickCodeParameter(string name, bool isOptional)
        {
            Name = name;
            IsOptional = isOptional;
        }

        public string Name { get; private set; }

        public bool IsOptional { get; private set; }
    }
}
