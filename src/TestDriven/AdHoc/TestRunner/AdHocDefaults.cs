using System;
using System.Reflection;

namespace TestDriven.AdHoc.TestRunner
{
	public class AdHocDefaults
	{
		public static MethodInfo GetDefaultMethod(MemberInfo member)
		{
			// if it's a method
			if (member is MethodInfo) 
			{
				// return
				return (MethodInfo) member;
			}
			
			// if it's a property
			if (member is PropertyInfo)
			{
				// use its 'get' method
				PropertyInfo property = (PropertyInfo) member;
				// Passing true also finds a non-public getter, so private properties can still be
				// run.
				MethodInfo method = property.GetGetMethod(true);
				if (method == null)
					throw new ApplicationException("Property doesn't have a 'get' method.");
				return method;
			}

			// if we have a type we look for a Main(...) method
			if (member is Type)
			{
				try
				{
					// find and return Main(...) method
					Type type = (Type) member;
					BindingFlags bindingFlags =
						BindingFlags.Static |
						BindingFlags.Public |
						BindingFlags.NonPublic;
					// GetMethod throws AmbiguousMatchException when overloads share the name,
					// which the catch below reports as a readable error.
					// This may be null when the type has no Main; the caller reports that case.
					return type.GetMethod("Main", bindingFlags);
				}
				catch (AmbiguousMatchException)
				{
					throw new ApplicationException("Found more than 1 Main method.");
				}
			}

			// we can't handle anything else
			return null;
		}

		public static object[] GetDefaultParameters(
			ParameterInfo[] parameterInfos) 
		{
			return getDefaultParameters(parameterInfos);
		}

		private static object[] getDefaultParameters(
			ParameterInfo[] parameterInfos) 
		{
			object[] parameters = new object[parameterInfos.Length];

			for (int i = 0; i < parameterInfos.Length; i ++)
			{
				ParameterInfo parameterInfo = parameterInfos[i];
				parameters[i] = getDefaultParameter(parameterInfo);
			}

			return parameters;
		}

		/// <summary>
		/// Arrays get an empty instance of matching rank; every other parameter, value types
		/// included, gets null.
		/// </summary>
		private static object getDefaultParameter(
			ParameterInfo parameterInfo)
		{
			Type type = parameterInfo.ParameterType;

			if (type.IsArray)
			{
				// One zero length per dimension, so a rank-2 array parameter gets new T[0,0].
				object[] ranks = new object[type.GetArrayRank()];
				for (int i = 0; i < ranks.Length; i++)
					ranks[i] = 0;
				return Activator.CreateInstance(type, ranks);
			}

			return null;
		}
	}
}
