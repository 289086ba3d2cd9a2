using System;
using System.Collections.ObjectModel;

namespace CyleMex.OscilloScope.Model
{
    /// <summary>
    /// Provide extension methods for <see cref="ObservableCollection{T}"/>.
    /// </summary>
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Returns a <see cref="T:System.Collections.ObjectModel.ObservableCollection" /> copy of this instance.
        /// </summary>
        /// <returns>The <see cref="T:System.Collections.ObjectModel.ObservableCollection" /> copy of this instance.</returns>
        public static ObservableCollection<T> Copy<T>(this ObservableCollection<T> src)
        {
            var newColl = new ObservableCollection<T>();
            // Items are cloned through ICloneable, so the new collection does not share item
            // instances with the source.
            foreach (var item in src)
            {
                var cloneable = item as ICloneable;
                if (cloneable != null)
                {
                    newColl.Add((T)cloneable.Clone());
                }
                else
                    throw new InvalidOperationException("Item convert to ICloneable object.");

            }

            return newColl;
        }
    }
}
