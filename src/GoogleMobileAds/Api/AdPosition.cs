namespace GoogleMobileAds.Api
{
    /* Specifies the position of an AdView.
     * 
     * When describing the position of an AdView, the anchor refers to the view corresponding
     * to the current sizing constraints of the AdView. If the AdView is relative to it's
     * parent layout, then the parent view is the anchor. In the case of an Activity, the anchor
     * is the root layout of the screen, which by default is the FrameLayout with ID "content".
     */
    public enum AdPosition
    {
        // Place ad at the top of its anchor.
        Top = 0,

        // Place ad at the bottom of its anchor.
        Bottom = 1,
    }
}
