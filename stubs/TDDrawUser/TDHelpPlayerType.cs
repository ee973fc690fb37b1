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
    public enum TDHelpPlayerType
    {
        AlbumSound,
        AlbumVideo,
        Animation,
        Anm,
        Audio,
        AudioImage,
        AudioMp1,
        AudioMp2,
        BackgroundAnimation,
        BackgroundSound,
        BackgroundVideo,
        Gif,
        ImageBackground,
        Mp3,
        Mp4,
        Music,
        PictureAnimation,
        Sound,
        Text,
        Video,
        VideoAudio,
        VideoMp3,
        VideoMp4,
        VideoNoSound,
        Wav,
        Wmv,
    }
}
