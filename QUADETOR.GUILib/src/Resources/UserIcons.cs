using System.Drawing;
using System.Resources;

namespace QUADETOR.GUILib.Resources
{
    /// <summary>
    /// The dialogs' icons, read from UserIcons.resx. The original art is missing: each entry is
    /// the blank placeholder blank.ico until the real icons are put in its place.
    /// </summary>
    internal static class UserIcons
    {
        private static readonly ResourceManager resourceMan = new ResourceManager("QUADETOR.GUILib.Resources.UserIcons", typeof(UserIcons).Assembly);

        internal static Icon ICO_Save { get { return (Icon)resourceMan.GetObject("ICO_Save"); } }
        internal static Icon ICO_Load { get { return (Icon)resourceMan.GetObject("ICO_Load"); } }
        internal static Icon ICO_stop { get { return (Icon)resourceMan.GetObject("ICO_stop"); } }
        internal static Icon ICO_info { get { return (Icon)resourceMan.GetObject("ICO_info"); } }
        internal static Icon ICO_sync { get { return (Icon)resourceMan.GetObject("ICO_sync"); } }
        internal static Icon ICO_connC { get { return (Icon)resourceMan.GetObject("ICO_connC"); } }
    }
}
