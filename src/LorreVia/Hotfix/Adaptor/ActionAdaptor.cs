/*
 * Hides a typed Action<T> behind the non-generic AActionAdaptor, so code holding only an object
 * can invoke it or compare it with a delegate. The base members do nothing, and its Equals always
 * returns false.
 */
using System;
using LorreVia;

namespace LorreVia.Hotfix.Adaptor
{
    public abstract class AActionAdaptor
    {
        public virtual void Invoke(object o)
        {
        }

        public virtual void TriggerEvent()
        {
        }

        public virtual bool Equals(object o)
        {
            return false;
        }
    }

    /// <summary>
    /// 事件搭配器
    /// </summary>
    public class ActionAdaptor<T> : AActionAdaptor where T : class
    {
        public Action<T> Action { get; private set; }

        public ActionAdaptor(System.Action<T> action)
        {
            this.Action = action;
        }

        public override void Invoke(object o)
        {
            if (o != null)
            {
                // A non-null argument that is not a T makes this cast throw InvalidCastException.
                var t = (T) o;
                this.Action(t);
            }
            else
            {
                this.Action(null);
            }
        }

        public override bool Equals(object o)
        {
            // Compares the wrapped delegate with o, so an adaptor equals the Action<T> it was
            // built from.
            return Action.Equals(o);
        }
    }
}
