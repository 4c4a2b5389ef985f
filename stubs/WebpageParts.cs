// Stand-in for the instrument web server's framework: the parts of a page that WebpageInformation
// builds and the web server shows. They only keep what they are given.

using System;
using System.Collections.Generic;

namespace Agilent.Cdf.Api.Lxi
{
    /// <summary>
    /// How a navigation-bar button is shown.
    /// </summary>
    public enum NavigationBarButtonType
    {
        IMAGE,
        EXTERNAL,
        INTERNAL
    }

    /// <summary>
    /// What a navigation-bar button does with its link.
    /// </summary>
    public enum NavigationBarButtonFunction
    {
        None,
        Script,
        Pop
    }

    /// <summary>
    /// The default password of the instrument's web pages.
    /// </summary>
    public enum DefaultWebpagePassword
    {
        None
    }

    /// <summary>
    /// A link on the top banner bar of the page.
    /// </summary>
    public class TopBannerBarLink
    {
        public TopBannerBarLink(string text, Uri url)
        {
            Text = text;
            Url = url;
        }

        public string Text { get; }

        public Uri Url { get; }
    }

    /// <summary>
    /// A button of the navigation bar.
    /// </summary>
    public class NavigationBarButton
    {
        public NavigationBarButton(string link, string image, string text, NavigationBarButtonType type, NavigationBarButtonFunction function, bool flag = false)
        {
            Link = link;
            Image = image;
            Text = text;
            Type = type;
            Function = function;
            Flag = flag;
        }

        /// <summary>
        /// The page that the button opens, or the script that it runs.
        /// </summary>
        public string Link { get; }

        public string Image { get; }

        public string Text { get; }

        public NavigationBarButtonType Type { get; }

        public NavigationBarButtonFunction Function { get; }

        /// <summary>
        /// The optional last argument; what it means is the web server's, so the stand-in only keeps it.
        /// </summary>
        public bool Flag { get; }
    }

    /// <summary>
    /// The navigation bar on the left of the page: its buttons in the order they were added.
    /// </summary>
    public class NavigationBar
    {
        private readonly List<NavigationBarButton> buttons = new List<NavigationBarButton>();

        public IReadOnlyList<NavigationBarButton> Buttons
        {
            get { return buttons; }
        }

        public void AddButton(NavigationBarButton button)
        {
            buttons.Add(button);
        }
    }
}
