/*
 * UI message telling which screen type to open, with defaults of 0 and untEvt1 when arguments are
 * omitted.
 */
namespace DistortionMission
{
    public class PropsMessage : LorreVia.UFlux.UIMsgData
    {
        public int openScreenType;  // 打开的界面类型. 1:表示打开道具界面. 2. 打开兵器. 3. 打开神器
        public string disRestHpProName;

        public PropsMessage(int openScreenType = 0, string disRestHpProName = "untEvt1")
        {
            this.openScreenType = openScreenType;
            this.disRestHpProName = disRestHpProName;
        }
    }
}
