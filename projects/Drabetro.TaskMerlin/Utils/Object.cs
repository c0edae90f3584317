/*
 * Helpers swapping two object references and converting a value to int, falling back to 0 on
 * failure.
 */
using System;

namespace Drabetro.TaskMerlin.Utils {
	internal class Object {
		internal static void Swap(ref object first, ref object second) {
			object temp = first;
			first = second;
			second = temp;
		}

		internal static int ToInt(object value) {
			int i = 0;
			try {
				i = Convert.ToInt32(value);
			} catch (Exception) {}
			return i;
		}
	}
}
