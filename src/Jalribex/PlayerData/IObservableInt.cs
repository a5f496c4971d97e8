/*
 * Adds bool-returning Set, Add and Subtract to the read-only int, plus AsReadOnly.
 */
namespace Pelsara.Jalribex.PlayerData
{
    public interface IObservableInt : IObservableReadOnlyInt
    {
        bool Set(int newValue);
        bool Add(int amount);
        bool Subtract(int amount);

        IObservableReadOnlyInt AsReadOnly();
    }
}
