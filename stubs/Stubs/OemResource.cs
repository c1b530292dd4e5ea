// Stand-in for the OEM resource library: each image item is read from a placeholder PNG file named
// after the item in the package folder.
using System.Drawing;
using System.IO;

namespace VideoOS.Common.Utilities.OemResource
{
    public class OemResourcePackage
    {
        private readonly string _folder;

        public OemResourcePackage(string folder)
        {
            _folder = folder;
        }

        public OemResourceItem GetResourceItem(string name)
        {
            return new OemResourceItemImage(Image.FromFile(Path.Combine(_folder, name + ".png")));
        }
    }

    public class OemResourceItem
    {
    }

    public class OemResourceItemImage : OemResourceItem
    {
        public OemResourceItemImage(Image image)
        {
            ResourceValue = image;
        }

        public Image ResourceValue { get; private set; }
    }
}
