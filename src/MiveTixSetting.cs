/*
 * Four enums of named update kinds; their values count from zero in declaration order, so
 * reordering cases changes the integer that any cast or stored value maps to.
 */
using TDDraw;
using TDDrawUser;
using System.Drawing;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace MiveTix
{
    public enum MiveTixSettingUpdate
    {
        DirectoryBorder, DirectoryImage, PageBorder, PageImage, Image, BackColor, DisplayFactor, DocumentFactor
    }

    public enum MiveTixPageSettingUpdate
    {
        Paint, Size, SizeEnd, Horizontal, Vertical, Image, ImageTimer
    }

    public enum MiveTixDirectorySettingUpdate
    {
        Paint, Size, Play, Stop, PageNew, PageOpen, PageRemove, ExpandedImage
    }

    public enum MiveTixMemoryUpdate
    {
        Image, Player, Page, FieldID
    }
}
