/*
 * Draws example menu buttons that request app link data, the deferred fetch shown only when
 * Constants.IsMobile holds; each response goes to HandleResult.
 */
using UnityEngine;
using Facebook.Unity;

namespace Facebook.Unity.Example
{
    internal class AppLinks : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Get App Link"))
            {
                FB.GetAppLink(this.HandleResult);
            }

            if (Constants.IsMobile && Button("Fetch Deferred App Link"))
            {
                FB.Mobile.FetchDeferredAppLinkData(this.HandleResult);
            }
        }
    }
}
