namespace ComInterface
{
    /// <summary>
    /// Control lines of the cable: reset and on/off pins on CBUS, DTR and RTS.
    /// </summary>
    public interface IPinControl
    {
        bool PinReset();
        bool PinOnOffSet(bool enablePin);
        bool PinOnOffToggle();
        bool PinSetDtr(bool enable);
        bool PinSetRts(bool enable);
        bool PinToggleRts();
        bool PinCbusBitBangControl(byte outputPins, byte outputLevel);
    }
}
