using DalnoRa.Core;

namespace DalnoRa.Game.Popups
{
    // Offers a rewarded ad to continue a level with no moves or time left.
    public class NoMovesOrTimePopup : Popup
    {
        // Not cleared on close: the ad callback reads it after a continue.
        public static NoMovesOrTimePopup instance;

        private bool flagViewAds;

        private void Awake()
        {
            instance = this;
        }

        public bool getFlagViewAds()
        {
            return flagViewAds;
        }

        public void setFlagViewAds(bool value)
        {
            flagViewAds = value;
        }

        // The watch-ad button. The flag lets the ad callback continue the level.
        public void processViewAds()
        {
            setFlagViewAds(true);
            AdsController.instance.ShowUnityAds();
        }

        public void processContinueGame()
        {
            Close();
        }
    }
}
