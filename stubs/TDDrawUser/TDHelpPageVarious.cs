// Stand-in for the TDDrawUser library, which can't be had: written from the calls of MiveTix.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using IOSystem;
using TDDraw;
using TDDrawUser;
using TDMedia;
using TDMediaPlayer;
using TDPicturePaint;
using TDTextWriter;

namespace TDDrawUser
{
    public class TDHelpPageVarious
    {
        public string FieldID { get; set; }
        public int HoverX { get; set; }
        public int HoverY { get; set; }
        public string LinkPath { get; set; }
        public Dictionary<string, string> LinkPathDictionary { get; set; }
        public bool ShowField { get; set; }
        public bool ShowFieldHorizontal { get; set; }
        public bool ShowFieldVertical { get; set; }
        public string TipText { get; set; }
        public Dictionary<string, string> TipTextDictionary { get; set; }
        public bool UseHover { get; set; }
        public bool UseLinkPath { get; set; }
        public bool UseLinkPathLanguage { get; set; }
        public bool UseTipText { get; set; }
        public bool UseTipTextLanguage { get; set; }
    }
}
