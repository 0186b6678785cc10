namespace DordeZa.Revit.ExcelReader.Utils
{
	public interface IArgument<T>
	{
		T Value { get; }
	}
}
