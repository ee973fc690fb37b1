using System;
using TDDrawUser;

namespace MiveTix
{
    /// <summary>
    /// MiveTixDirectorySetting 초기화 정보를 제공합니다.
    /// </summary>
    public class MiveTixDirectorySettingArgs
    {
        /// <summary>
        /// 설정 화면을 업데이트하는 대리자를 선언합니다.
        /// </summary>
        /// <param name="Type">업데이트할 정보의 종류를 결정합니다.</param>
        public delegate void UpdateHandle(MiveTixDirectorySettingUpdate Type);

        /// <summary>
        /// 설정 화면을 업데이트할 때 호출됩니다.
        /// </summary>
        public event UpdateHandle UpdateEvent;

        /// <summary>
        /// 도움말을 읽어옵니다.
        /// </summary>
        public TDHelpMain Main;

        /// <summary>
        /// 현재 설정 중인 항목을 읽어옵니다.
        /// </summary>
        public TDHelpDirectoryItem Item;

        /// <summary>
        /// 이 클래스의 인스턴스를 초기화합니다.
        /// </summary>
        public MiveTixDirectorySettingArgs()
            : base() { }

        /// <summary>
        /// 설정 화면을 업데이트합니다.
        /// </summary>
        /// <param name="Type">업데이트할 항목을 결정합니다.</param>
        public void Update(MiveTixDirectorySettingUpdate Type)
        {
            // With no subscriber attached, Update does nothing, so callers may request a refresh
            // before the settings screen has hooked UpdateEvent.
            if (this.UpdateEvent == null) return;
            // Handlers run synchronously on the caller's thread in subscription order; an
            // exception from one stops the rest and propagates to the caller of Update.
            this.UpdateEvent(Type);
        }
    }
}
