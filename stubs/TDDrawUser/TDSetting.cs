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
    public class TDSetting
    {
        public bool GetBoolean(string Name, bool Default) { throw new NotImplementedException(); }
        public double GetDouble(string Name, double Min, double Max, double Default) { throw new NotImplementedException(); }
        public int GetInt32(string Name, int Min, int Max, int Default) { throw new NotImplementedException(); }
        public static TDSetting GetModuleAlways(string Module) { throw new NotImplementedException(); }
        public string GetString(string Name, string Default) { throw new NotImplementedException(); }
        public void SetBoolean(string Name, bool Value) { }
        public void SetDouble(string Name, double Value) { }
        public void SetInt32(string Name, int Value) { }
        public void SetString(string Name, string Value) { }
    }
}
