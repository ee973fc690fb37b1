using System;
namespace MiveTix
{
    //页设置工具箱参数
    public class MiveTixPageSettingArgs
    {
        //更新处理器
        public delegate void UpdateHandle(MiveTixPageSettingUpdate Type);
        //更新事件
        public event UpdateHandle UpdateEvent;
        //更新
        public void Update(MiveTixPageSettingUpdate Type)
        {
            //如果更新事件为空，则无效
            if (UpdateEvent == null) { return; }
            //执行更新
            UpdateEvent.Invoke(Type);
        }
        //对应的帮助记录器主菜单
        public TDDrawUser.TDHelpMain Main;
        //对应的帮助记录器页条目
        public TDDrawUser.TDHelpPageItem Item;
        //对应的帮助记录器页行
        public TDDrawUser.TDHelpPageLine Line;
    }
}
