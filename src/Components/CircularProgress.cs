/*
 * Subclasses the CircularProgressBar control, adding no behaviour of its own.
 */
namespace OutlookAddinFromAPI.Components
{
    internal class CircularProgress : CircularProgressBar.CircularProgressBar
    {
        public CircularProgress()
        {
        }
    }
}
