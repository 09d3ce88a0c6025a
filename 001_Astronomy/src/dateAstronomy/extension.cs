using System;
using System.Collections.Generic;

namespace dateAstronomy
{
    public static class extension
    {
        /// <summary>
        /// האינדקס הראשון ברשימה ממוינת שמקיים את התנאי, או -1
        /// </summary>
        public static int indexFirstSorted(this IList<float> list, Func<float, bool> tnay)
        {
            int low = 0, high = list.Count;
            while (low < high)
            {
                int mid = (low + high) / 2;
                if (tnay(list[mid])) high = mid; else low = mid + 1;
            }
            return low < list.Count ? low : -1;
        }

        /// <summary>
        /// האינדקס האחרון ברשימה ממוינת שמקיים את התנאי, או -1
        /// </summary>
        public static int indexLastSorted(this IList<float> list, Func<float, bool> tnay)
        {
            int low = -1, high = list.Count - 1;
            while (low < high)
            {
                int mid = (low + high + 1) / 2;
                if (tnay(list[mid])) low = mid; else high = mid - 1;
            }
            return low;
        }

        /// <summary>
        /// ערך המאפיין בשם הנתון של העצם, או null כשאין מאפיין כזה
        /// </summary>
        public static object GetPropertyValue(Type type, object obj, string name, object[] index)
        {
            var property = type.GetProperty(name);
            return property == null ? null : property.GetValue(obj, index);
        }
    }
}
