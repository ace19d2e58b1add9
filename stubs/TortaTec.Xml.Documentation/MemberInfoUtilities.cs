// A small replacement for the outside library of this name, which can't be had here: it finds
// the member that an XML documentation id ("T:", "M:" or "P:") names, and throws for any other.
using System;
using System.Reflection;

namespace TortaTec.Xml.Documentation
{
	public class MemberInfoUtilities
	{
		private const BindingFlags AllMembers =
			BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static MemberInfo FindMemberInfo(Assembly assembly, string cref)
		{
			MemberInfo member = null;
			if (cref.StartsWith("T:"))
				member = findType(assembly, cref.Substring(2));
			else if (cref.StartsWith("M:") || cref.StartsWith("P:"))
				member = findMember(assembly, cref[0], cref.Substring(2));

			if (member == null)
				throw new ApplicationException("Couldn't find a member for '" + cref + "'.");
			return member;
		}

		private static Type findType(Assembly assembly, string name)
		{
			foreach (Type type in assembly.GetTypes())
			{
				if (docName(type.FullName) == name)
					return type;
			}
			return null;
		}

		private static MemberInfo findMember(Assembly assembly, char kind, string name)
		{
			string parameters = "";
			int paren = name.IndexOf('(');
			if (paren >= 0)
			{
				parameters = name.Substring(paren + 1).TrimEnd(')');
				name = name.Substring(0, paren);
			}

			int dot = name.LastIndexOf('.');
			if (dot < 0)
				return null;
			Type type = findType(assembly, name.Substring(0, dot));
			if (type == null)
				return null;
			string memberName = name.Substring(dot + 1);

			if (kind == 'P')
				return type.GetProperty(memberName, AllMembers);

			foreach (MethodInfo method in type.GetMethods(AllMembers))
			{
				if (method.Name == memberName && parameterList(method) == parameters)
					return method;
			}
			return null;
		}

		private static string parameterList(MethodInfo method)
		{
			ParameterInfo[] parameterInfos = method.GetParameters();
			string[] names = new string[parameterInfos.Length];
			for (int i = 0; i < parameterInfos.Length; i++)
				names[i] = docName(parameterInfos[i].ParameterType.ToString());
			return string.Join(",", names);
		}

		// Documentation ids join nested types with '.' and mark by-reference parameters with '@'.
		private static string docName(string typeName)
		{
			return typeName.Replace('+', '.').Replace('&', '@');
		}
	}
}
