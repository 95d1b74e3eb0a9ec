/*
 * Keeps toolbar icons in a shared static ImageList and converts them on request to the
 * stdole.IPictureDisp type that Office command bar buttons take. prepareImagesForToolBar fills the
 * list once, and getImage reads from it by key.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ArmPanel.Helpers
{
    static class WordImageCreator
    {
        //список для иконок
        static private ImageList _newImageList = new ImageList();

        /// <summary>
        /// Subclasses AxHost only to reach its protected static GetIPictureDispFromPicture; the
        /// private constructor keeps it from being instantiated.
        /// </summary>
        public sealed class ConvertImage : AxHost
        {
            private ConvertImage() : base((string)null) { }
            public static stdole.IPictureDisp Convert(Image image)
            {
                return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }
        }

        /// <summary>
        /// Looks up the image by key, so prepareImagesForToolBar must have run first; an unknown
        /// key yields null, which is passed on to Convert.
        /// </summary>
        public static stdole.IPictureDisp getImage(string imageName)
        {
            return ConvertImage.Convert(_newImageList.Images[imageName]);
        }
        //подгружаем иконки в ImageList
        public static void prepareImagesForToolBar()
        {
            // These keys are the names that getImage is called with.
            _newImageList.Images.Add("formatDocName", Arm.Resources.Resources.FormatDocName);
            _newImageList.Images.Add("formatTextParagraf", Arm.Resources.Resources.FormatTextParagraf);
            _newImageList.Images.Add("formatPartOfDoc", Arm.Resources.Resources.FormatPartOfDoc);
            _newImageList.Images.Add("formatSection", Arm.Resources.Resources.FormatSection);
            _newImageList.Images.Add("formatDocChapter", Arm.Resources.Resources.FormatDocChapter);
            _newImageList.Images.Add("formatArticle", Arm.Resources.Resources.FormatArticle);
            _newImageList.Images.Add("formatProportional", Arm.Resources.Resources.FormatProportional);
            _newImageList.Images.Add("formatMerge", Arm.Resources.Resources.FormatMerge);
            _newImageList.Images.Add("formatTextMask", Arm.Resources.Resources.FormatTextIconMask);
        }

       
    }
}
