/*
 * Provides search, slice and build helpers for arrays as extension methods. None of them changes
 * the input array: results are new arrays, except where RemoveAll and Concat hand back an input
 * unchanged. Most helpers answer a null or empty array, or a null predicate, with default(T),
 * false, -1 or an empty array rather than throwing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using CodeTitans.JSon;


/// <summary>
/// 不用Linq
/// </summary>
public static class StaticConfigureExtension
{
    static public T Find<T>(this T[] arr, Predicate<T> match)
    {
        if (null == arr || arr.Length == 0 || null == match)
        {
            // For reference types default(T) is null, so a miss and a matching null element look
            // the same to the caller.
            return default(T);
        }

        for (int i = 0; i < arr.Length; ++i)
        {
            if (match.Invoke(arr[i]))
            {
                return arr[i];
            }
        }

        return default(T);
    }

    static public T[] FindAll<T>(this T[] arr, Predicate<T> match)
    {
        var lst = new List<T>();
        if (null == arr || arr.Length == 0 || null == match)
        {
            return lst.ToArray();
        }

        for (int i = 0; i < arr.Length; ++i)
        {
            if (match.Invoke(arr[i]))
            {
                lst.Add(arr[i]);
            }
        }

        return lst.ToArray();
    }

    static public bool Exists<T>(this T[] arr, T x)
    {
        if (null == arr || arr.Length == 0)
        {
            return false;
        }

        for (int i = 0; i < arr.Length; ++i)
        {
            // Equals is called on each element, so every element checked before a match must be
            // non-null.
            if (arr[i].Equals(x))
            {
                return true;
            }
        }

        return false;
    }

    static public bool Exists<T>(this T[] arr, Predicate<T> match)
    {
        if (null == arr || arr.Length == 0 || null == match)
        {
            return false;
        }

        for (int i = 0; i < arr.Length; ++i)
        {
            if (match.Invoke(arr[i]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Copies up to length elements starting at startIndex and stops at the array end. For a
    /// five-element array, start 3 and length 4 give elements 3 and 4. A start past the end, or a
    /// length of 0 or less, gives an empty array.
    /// </summary>
    static public T[] SubArray<T>(this T[] arr, int startIndex, int length)
    {
        var lst = new List<T>();
        if (null == arr || arr.Length == 0 || startIndex < 0)
        {
            return lst.ToArray();
        }

        for (int i = 0; i < length; ++i)
        {
            var idx = startIndex + i;
            if (idx >= arr.Length)
            {
                break;
            }
            lst.Add(arr[idx]);
        }

        return lst.ToArray();
    }

    static public T[] RemoveAll<T>(this T[] arr, Predicate<T> match)
    {
        var lst = new List<T>();
        if (null == arr || arr.Length == 0 || null == match)
        {
            // Returns the input array itself here, not a copy, so the caller may receive null.
            return arr;
        }

        for (int i = 0; i < arr.Length; ++i)
        {
            if (!match.Invoke(arr[i]))
            {
                lst.Add(arr[i]);
            }
        }

        return lst.ToArray();
    }

    static public T[] Push<T>(this T[] arr, T val)
    {
        if (null == arr)
        {
            return new T[] { val };
        }

        var lst = new List<T>(arr);
        lst.Add(val);

        return lst.ToArray();
    }

    static public T[] Concat<T>(this T[] arr, T[] arrToConcat)
    {
        if (null == arrToConcat || arrToConcat.Length < 1)
        {
            // With nothing to append, the first array is returned as is, which may be null. Only
            // when arr is null is arrToConcat copied into a new array.
            return arr;
        }

        if (null == arr)
        {
            return new List<T>(arrToConcat).ToArray();
        }

        var lst = new List<T>(arr);
        lst.AddRange(arrToConcat);

        return lst.ToArray();
    }

    static public int FindIndex<T>(this T[] arr, Predicate<T> match)
    {
        if (null == arr || arr.Length == 0 || null == match)
        {
            return -1;
        }

        for (int i = 0; i < arr.Length; ++i)
        {
            if (match.Invoke(arr[i]))
            {
                return i;
            }
        }

        return -1;
    }

    static public int IndexOf<T>(this T[] arr, T obj)
    {
        if (null == arr || arr.Length == 0)
        {
            return -1;
        }

        for (int i = 0; i < arr.Length; ++i)
        {
            if (arr[i].Equals(obj))
            {
                return i;
            }
        }

        return -1;

    }
    
    static public T Tail<T>(this T[] arr)
    {
        if (null == arr || arr.Length == 0)
        {
            return default(T);
        }
        
        return arr[arr.Length - 1];
    }
}
