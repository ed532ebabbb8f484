/*
 * Default IValueData where every member does nothing and getValue returns a result built from two
 * nulls with the numberString type. Subclasses override only the reads, writes and commit steps
 * they support, so unsupported calls stay silent.
 */
using System.Collections.Generic;

namespace DistortionMission
{
    /// <summary>
    /// value数据基类，子类按属性名读写
    /// </summary>
    public class BasicValueData : IValueData
    {
        public virtual void initValue()
        {
        }

        public virtual ValueDataResult getValue(string propertyName)
        {
            return new ValueDataResult(null, null, ValueDataResultTypeEnum.numberString);
        }

        public virtual void setValue(string propertyName, string newValue)
        {
        }

        public virtual void setValue(string propertyName, List<string> newValue)
        {
        }

        public virtual void setValue(int propertyIndex, string newValue)
        {
        }

        /// <summary>
        /// Empty here, so insert and change commits only take effect in subclasses that override
        /// them.
        /// </summary>
        public virtual void commitInsert()
        {
        }

        public virtual void commitChange()
        {
        }

        public virtual void getFetched()
        {
        }
    }
}
