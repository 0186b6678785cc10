namespace DordeZa.Common.ValueProviders.Interfaces;

public interface IValueProvider<in TInput, out TValue>
{
    TValue Provide(TInput input);
}
