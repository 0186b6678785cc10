namespace DordeZa.Common.Model
{
    /// <summary>
    /// A value with the name it is shown by.
    /// </summary>
    public class DisplayModel(string name, object value)
    {
        public string Name { get; } = name;
        public object Value { get; } = value;
        public override string ToString() => Name;
    }
}
