/*
 * A popup that keeps a title and text set by its callers, so the start and the tests can read what
 * it would show.
 */
using DalnoRa.Core;

namespace DalnoRa.Game.Popups
{
    public class AlertPopup : Popup
    {
        public string title { get; private set; }
        public string text { get; private set; }

        public void SetTitle(string value)
        {
            title = value;
        }

        public void SetText(string value)
        {
            text = value;
        }
    }
}
