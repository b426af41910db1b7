namespace GenericFramework
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;

    /// <summary>
    /// A Serializeable Collection.
    /// </summary>
    [Serializable]
    internal class SerializeableCollection
    {
        /// <summary>
        /// The collection.
        /// </summary>
        private Dictionary<string, string> Collection = new Dictionary<string, string>();

        #region Internal Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializeableCollection"/> class.
        /// </summary>
        internal SerializeableCollection()
        {
        }

        #endregion Internal Constructors

        #region Internal Methods

        /// <summary>
        /// Gets the serializeable collection.
        /// </summary>
        /// <param name="col">The col.</param>
        /// <returns>Serializeable Collection Object.</returns>
        internal static SerializeableCollection GetSerializeableCollection(NameValueCollection col)
        {
            if (col == null)
            {
                return null;
            }

            var cols = new SerializeableCollection();
            // Dictionary.Add throws on a null key, which NameValueCollection can hold. A key with
            // several values is stored as the comma-joined string the indexer returns.
            foreach (var key in col.Keys)
            {
                cols.Collection.Add(key as string, col[key as string]);
            }

            return cols;
        }

        /// <summary>
        /// Gets the serializeable collection.
        /// </summary>
        /// <param name="col">The string dictionary.</param>
        /// <returns>A serializeable collection</returns>
        internal static SerializeableCollection GetSerializeableCollection(StringDictionary col)
        {
            if (col == null)
            {
                return null;
            }

            var cols = new SerializeableCollection();
            foreach (var key in col.Keys)
            {
                // StringDictionary stores keys in lower case, so the copied keys are lower case
                // too.
                cols.Collection.Add(key as string, col[key as string]);
            }

            return cols;
        }

        /// <summary>
        /// Sets the colletion.
        /// </summary>
        /// <param name="scol">Colletion to be set.</param>
        internal void SetCollection(NameValueCollection scol)
        {
            foreach (var key in this.Collection.Keys)
            {
                // NameValueCollection.Add appends to any value already present under that key
                // rather than replacing it.
                scol.Add(key, Collection[key]);
            }
        }

        /// <summary>
        /// Sets the colletion.
        /// </summary>
        /// <param name="scol">Colletion to be set.</param>
        internal void SetCollection(StringDictionary scol)
        {
            foreach (var key in this.Collection.Keys)
            {
                // Existing keys are overwritten, since StringDictionary.Add throws on a duplicate
                // key.
                if (scol.ContainsKey(key))
                {
                    scol[key] = Collection[key];
                }
                else
                {
                    scol.Add(key, Collection[key]);
                }
            }
        }

        #endregion Internal Methods
    }
}
