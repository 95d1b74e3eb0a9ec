using System.Drawing;

namespace Arm.Resources
{
    /// <summary>
    /// Картинки панели и форм (пустые заглушки вместо отсутствующих рисунков)
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Each call allocates a new empty 16x16 bitmap. Nothing is cached, so every property read
        /// returns a separate image that the caller owns.
        /// </summary>
        private static Bitmap blank()
        {
            return new Bitmap(16, 16);
        }

        public static Bitmap FormatArticle { get { return blank(); } }
        public static Bitmap FormatDocChapter { get { return blank(); } }
        public static Bitmap FormatDocName { get { return blank(); } }
        public static Bitmap FormatMerge { get { return blank(); } }
        public static Bitmap FormatPartOfDoc { get { return blank(); } }
        public static Bitmap FormatProportional { get { return blank(); } }
        public static Bitmap FormatSection { get { return blank(); } }
        public static Bitmap FormatTextIconMask { get { return blank(); } }
        public static Bitmap FormatTextParagraf { get { return blank(); } }
        public static Bitmap insert_link_off { get { return blank(); } }
    }
}
