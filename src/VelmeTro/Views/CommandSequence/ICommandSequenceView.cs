/*
 * Lets callers open or hide the command sequence window with a single flag.
 */
namespace VelmeTro.Views.CommandSequence
{
    public interface ICommandSequenceView
    {
        void ShowView(bool show);
    }
}
