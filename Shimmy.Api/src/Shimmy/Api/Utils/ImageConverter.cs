/*
 * Converts a System.Drawing image into the OLE picture type that command bar buttons accept, by
 * reaching AxHost's protected static conversion method through a nested subclass.
 */
using System.Drawing;
using System.Windows.Forms;
using stdole;

namespace Shimmy.Api.Utils
{
    internal class ImageConverter 
    {
        public static StdPicture ToStdPicture(Image image) {
            return InternalConverter.ImageToIPicture(image);
        }

        class InternalConverter : AxHost {
            public InternalConverter() : base("08743FF2-C5C8-11DF-9440-B683DFD72085") {}
            public static stdole.StdPicture ImageToIPicture(Image image) {
                return (StdPicture)AxHost.GetIPictureDispFromPicture(image);
            }
        }
    }
}
