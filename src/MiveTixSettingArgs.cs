/*
 * Holds shared settings state (three change flags, a writeable flag, a numeric factor and a
 * TDHelpMain reference) and relays update notifications to subscribers through UpdateEvent.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using TDTextWriter;
using TDPicturePaint;
using TDDrawUser;
using IOSystem;

namespace MiveTix
{
    public class MiveTixSettingArgs
    {
        public delegate void UpdateHandle(MiveTixSettingUpdate Type);
        public event UpdateHandle UpdateEvent;
        /// <summary>
        /// <para>˾쳣״̬ Updateֵ</para>
        /// <para>MiveTixSettingUpdate.WriteableֻдUseWriteableֵ</para>
        /// </summary>
        public bool UseWriteable;
        public bool ChangedDocumentDirectoryImages;//Ŀ¼ͼƬ޸
        public bool ChangedDocumentFieldImages;//̳ͼƬ޸
        public bool ChangedProjectFileFonts;//Ŀ޸
        public double DocumentFactor;
        public TDHelpMain Main;
        public void Update(MiveTixSettingUpdate Type)
        {
            // With no subscribers the event is null, so Update returns silently instead of
            // throwing when invoked.
            if (UpdateEvent == null)
                return;
            UpdateEvent(Type);
        }
    }
}
