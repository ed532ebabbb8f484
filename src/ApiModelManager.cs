/*
 * Creates one instance per registered api index and caches it, building it from the registered
 * type with the attribute's UrlPath. Init must run first, because the cache dictionary only exists
 * after it.
 */
using System;
using System.Collections.Generic;
using LorreVia.Mgr;
using UnityEngine;

namespace DistortionMission
{
	/// <summary>
	/// Api manager.
	/// </summary>
	public class ApiModelManager : ManagerBase<ApiModelManager,ApiAttribute>
	{
		Dictionary<int, object> apiModelMap;
		public override void Init()
		{
			apiModelMap = new Dictionary<int, object>();
		}

		public T getApiInst<T>(int apiIndex) where T : class
		{
			var cls = this.GetClassData(apiIndex);
			// The type must match exactly, so asking with a base or interface type logs an error
			// and returns null.
			if (cls==null || !typeof(T).Equals( cls.Type ))
			{
				Debug.LogError("类型不匹配或未注册api，无法加载:" + apiIndex);
                return null;
			}

			if( apiModelMap.ContainsKey(apiIndex) )
			    return apiModelMap[apiIndex] as T;

			
			var att = cls.Attribute as ApiAttribute;
			
			// The registered type needs a constructor that takes the single UrlPath argument.
			object inst = Activator.CreateInstance(cls.Type, new object[] { att.UrlPath });
			apiModelMap.Add(apiIndex, inst);
			return (T)inst;
		}
	}
}
