/*
 * Caches one value-data instance per ValueDataEnum id. Each is created lazily from the registered
 * type and initialised once, on first request.
 */
using System;
using System.Collections.Generic;
using LorreVia.Mgr;

namespace DistortionMission
{
    /// <summary>
    /// value数据manager：每种value数据一个实例
    /// </summary>
    public class ValueManager : ManagerBase<ValueManager, ValueDataAttribute>
    {
        private readonly Dictionary<int, IValueData> valueDataMap = new Dictionary<int, IValueData>();

        public IValueData getValueDataField(ValueDataEnum valueDataEnum)
        {
            int id = (int)valueDataEnum;
            if (!valueDataMap.TryGetValue(id, out var valueData))
            {
                valueData = (IValueData)Activator.CreateInstance(this.GetClassData(id).Type);
                valueData.initValue();
                // Added only after initValue returns, so a throwing initValue leaves nothing
                // cached.
                valueDataMap.Add(id, valueData);
            }
            return valueData;
        }

        /// <summary>
        /// 按名称取，如"GameInfo"
        /// </summary>
        public IValueData getValueDataField(string valueDataName)
        {
            // The name must match a ValueDataEnum member exactly; Enum.Parse throws otherwise.
            return getValueDataField((ValueDataEnum)Enum.Parse(typeof(ValueDataEnum), valueDataName));
        }
    }
}
