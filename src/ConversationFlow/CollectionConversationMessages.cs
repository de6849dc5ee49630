/*
 * Declares a sorted collection of IGridConversationFlow items, plus a helper that returns the
 * member name used in a lambda body.
 */
namespace SytaNor.Sms.ConversationFlow
{
	using SytaNor.Sms.Tools.Collections;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;

	[ComVisible(false)]
	[Guid("441A4A68-F124-49A5-9593-0FD423415096")]
	internal class CollectionConversationMessages : SortedCollection<IGridConversationFlow>
	{
		internal static string NameOf<T>(System.Linq.Expressions.Expression<Func<T>> expr)
		{
			// Throws InvalidCastException unless the lambda body is a member access.
			return ((System.Linq.Expressions.MemberExpression)expr.Body).Member.Name;
		}
	}
}
