namespace Pelsara.Jalribex.PlayerData
{
    /// <summary>
    /// Int value that raises change events after every update.
    /// </summary>
    public interface IObservableReadOnlyInt
    {
        /// <summary>
        /// Triggered after the value was changed.
        /// </summary>
        event IntChangeDelegate OnValueChangeEvent;
        /// <summary>
        /// Triggered after the value was increased.
        /// </summary>
        event IntChangeDelegate OnValueAddEvent;
        /// <summary>
        /// Triggered after the value was decreased.
        /// </summary>
        event IntChangeDelegate OnValueSubtractEvent;

        int Value { get; }
    }

    /// <summary>
    /// The change argument carries the difference between the new and previous value, e.g. 10 to 7
    /// gives -3.
    /// </summary>
    public delegate void IntChangeDelegate(int previousValue, int newValue, int change);
}
