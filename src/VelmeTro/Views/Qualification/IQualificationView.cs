/*
 * Exposes the chosen module as a number that can be read or set.
 */
namespace VelmeTro.Views.Qualification
{
    public interface IQualificationView
    {
        int SelectedModule { get; set; }
    }
}
