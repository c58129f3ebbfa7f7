/*
 * Maps a pair of keys to a value through an inner dictionary for each outer key; the two-key
 * ContainsKey checks for the pair without adding entries.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    /* Syntax sugar to access.
     */
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            // Reading an absent outer key adds an empty inner dictionary, so each read can grow
            // the outer map.
            if (!ContainsKey(key))
            {
                Add(key, new Dictionary<T2, T3>());
            }

            Dictionary<T2, T3> ret;
            this.TryGetValue(key, out ret);
            return ret;
        }
    }


    /* Check whether the two keys exist.
     */
    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> dict2;
        this.TryGetValue(key1, out dict2);
        if (null == dict2) return false;
        return dict2.ContainsKey(key2);
    }

}
