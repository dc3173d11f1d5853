using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A few utility functions relating to the core language.
/// </summary>
public static class LanguageExtensions
{
	public static string ToNiceString( this string[] stringArray )
	{
        // A null element becomes an empty entry in string.Join, e.g. {"a", null} gives "[a,]".
        return "[" + string.Join(",", stringArray) + "]";
	}
	
	public static string ToNiceString( this Array objectArray )
	{
        string[] strings = new string[ objectArray.Length ];
        for( int i = 0; i < objectArray.Length; ++ i )
        {
            object obj = objectArray.GetValue(i);
            // Nulls are written as "null" so the output keeps one entry per element.
            strings[i] = (obj != null) ? obj.ToString() : "null";
        }
		return strings.ToNiceString();
	}

	/// <summary>
	/// Makes the first character in the specified string s uppercase.
	/// </summary>
	/// <returns>
	/// The string with the first character uppercase.
	/// </returns>
	/// <param name='s'>
	/// The specified string to be altered.
	/// </param>
	public static string UppercaseFirst( this string s )
	{
		if( string.IsNullOrEmpty( s ) ) 
			return s;
		
		char[] a = s.ToCharArray();
		a[ 0 ] = char.ToUpper( a[ 0 ] );
		return new string( a );
	}
	
	/// <summary>
	/// Makes the first character in the specified string s lowercase.
	/// </summary>
	/// <returns>
	/// The string with the first character lowercase.
	/// </returns>
	/// <param name='s'>
	/// The specified string to be altered.
	/// </param>
	public static string LowercaseFirst( this string s )
	{
		if( string.IsNullOrEmpty( s ) ) 
			return s;
		
		char[] a = s.ToCharArray();
		a[ 0 ] = char.ToLower( a[ 0 ] );
		return new string( a );
	}
	
	/// <summary>
	/// Returns '/' to the end of the string if it is not there already.
	/// </summary>
	public static string WithTrailingSlash( this string s )
	{
		if( s.EndsWith( "/" ) )
			return s;
		else
			return s + "/";
	}
	
	/// <summary>
	/// Returns string with '/' at the end removed if it was already there.
	/// </summary>
	public static string NoTrailingSlash( this string s )
	{
		// Removes only one slash, so "a//" becomes "a/".
		if( !s.EndsWith( "/" ) )
			return s;
		else
			return s.Substring( 0, s.Length - 1 );
	}
	
	/// <summary>
	/// This acts the same way the shell "dirname" command does, returning "."
	/// when no "/" is present.
	/// </summary>
	public static string Dirname( this string s )
	{
		if( string.IsNullOrEmpty( s ) )
			return s;
		
		// Dirname of "/x" is the empty string, since the only slash is at index 0.
		int i = s.LastIndexOf( '/' );
		if( i < 0 )
			return ".";
		
		return s.Substring( 0, i );
	}
	
	/// <summary>
	/// This acts the same way the shell "basename" command does. Note that
	/// while the shell one returns the whole string, this returns
	/// the rest of the string after "/".
	/// </summary>
	public static string Filename( this string s )
	{
		if( string.IsNullOrEmpty( s ) )
			return s;
		
		int i = s.LastIndexOf( '/' );
		if( i < 0 )
			return s;
		
		return s.Substring( i + 1 );
	}
	/// <summary>
	/// Returns the final component of a path, without its extension.
	/// </summary>
	/// <param name="s">
	/// The path <see cref="System.String"/>.
	/// </param>
	public static string Basename( this string s )
	{
		if( string.IsNullOrEmpty( s ) )
			return s;

		string f = s.Filename();

		// The dot is searched in the file name only, so dots in directory names are ignored;
		// "a.b/c" has no extension.
		int i = f.LastIndexOf( '.' );
		if( i < 0 )
			return f;
		
		return f.Substring( 0, i );
	}

	/// <summary>
	/// Gets the extension of a filename, with the dot, or an empty string if there is not one.
	/// </summary>
	/// <param name="s">
	/// The path name <see cref="System.String"/>.
	/// </param>
	public static string Extension( this string s )
	{
		if( string.IsNullOrEmpty( s ) )
			return s;

		string f = s.Filename();

		int i = f.LastIndexOf( '.' );
		if( i < 0 )
			return string.Empty;
		
		// The dot is included, e.g. "book.epub" gives ".epub".
		return f.Substring( i );
	}

	/// <summary>
	/// A little something I stole from nGUI's NGUITools.cs because I wanted this
	/// functionality.
	/// </summary>
	/// <returns>
	/// A clean string delimited with _'s.
	/// </returns>
	/// <param name='s'>
	/// The camelCase string.
	/// </param>
	public static string CamelCaseToUnderscore( this string s )
	{
		StringBuilder sb = new StringBuilder( s.Length );
		bool isFirst = true;
		foreach( char c in s )
		{
			// Non-letters never reset isFirst, so an uppercase letter after a leading digit still
			// gets an underscore; e.g. "myBookId" becomes "my_book_id".
			if( Char.IsLetter( c ) )
			{
				if( Char.IsUpper( c ) )
				{
					if( !isFirst )
						sb.Append('_');

					sb.Append( Char.ToLower( c ) );
					isFirst = false;
					continue;
				}
				else isFirst = false;
			}

			sb.Append( c );
		}

		return sb.ToString();
	}

    /// <summary>
    /// Note the quotations marks on the "{0" in the body....
    /// </summary>
    /// <returns>
    /// <c>true</c> if this instance has a format specifier otherwise, <c>false</c>.
    /// </returns>
    /// <param name='s'>
    /// <c>true</c> if this instance has format specifier; otherwise, <c>false</c>.
    /// </param>
    public static bool HasFormatSpecifier( this string s )
    {
        // Only a specifier beginning with index 0 is detected; "{1}" alone returns false.
        return s.Contains( "{0" );
    }

	/// <summary>
	/// Parse this string as if it represents an int. We don't want the built-in int.Parse
	/// because it throws and we don't care if the text isn't a number.
	/// </summary>
	/// <returns>
	/// The int at the beginning of this string, or 0 if there isn't one.
	/// </returns>
	/// <param name='text'>
	/// Text.
	/// </param>
	public static int           ParseInt( this string text )
	{
		int	i = 0;
		// Leading whitespace is skipped and kept in the substring, which int.TryParse accepts; a
		// sign, or digits too large for int, leave 0.
		while( i < text.Length && Char.IsWhiteSpace( text[ i ] ) )
		    i ++;

		while( i < text.Length && Char.IsDigit( text[ i ] ) )
		    i ++;
		
		int ret = 0;
		int.TryParse( text.Substring( 0, i ), out ret );
		return ret;
	}

    /// <summary>
    /// Like FindIndex but takes the index to skip.
    /// </summary>
    /// <returns>The index excluding the except.</returns>
    /// <param name="self">Self.</param>
    /// <param name="proc">Proc.</param>
    /// <param name="except">The index to exclude from the search.</param>
    public static int           FindIndexExcept<T>( this List<T> self, Predicate<T> proc, int except )
    {
        for( int i = 0; i < self.Count; i ++ )
        {
            // Only the one index is skipped; an out-of-range except skips nothing.
            if( i == except )
                continue;

            if( proc( self[ i ] ) )
                return i;
        }
        return -1;
    }

	public static List<T> ToList<T, V>( this Dictionary<T, V>.KeyCollection self )
	{
		T[]	items = new T[ self.Count ];
		self.CopyTo( items, 0 );
		return new List<T>( items );
	}

	public static T[] ToArray<T, V>( this Dictionary<T, V>.KeyCollection self )
	{
		T[]	items = new T[ self.Count ];
		self.CopyTo( items, 0 );
		return items;
	}

	public static List<V> ToList<T, V>( this Dictionary<T, V>.ValueCollection self )
	{
		V[]	items = new V[ self.Count ];
		self.CopyTo( items, 0 );
		return new List<V>( items );
	}

	public static V[] ToArray<T, V>( this Dictionary<T, V>.ValueCollection self )
	{
		V[]	items = new V[ self.Count ];
		self.CopyTo( items, 0 );
		return items;
	}

	public static Dictionary<K, B> ToDictionary<B, K, A>( this Dictionary<K, A> self, Converter<A, B> converter )
	{
		Dictionary<K,B> ret = new Dictionary<K, B>( self.Count );
		foreach( KeyValuePair<K, A> kvp in self )
		{
			ret[ kvp.Key ] = converter( kvp.Value );
		}
		return ret;
	}

	/// <summary>
	/// Returns the first key in the dictionary.
	/// </summary>
	/// <returns>The key.</returns>
	/// <param name="self">Self.</param>
	/// <typeparam name="K">key type</typeparam>
	/// <typeparam name="V">value type</typeparam>
	public static K FirstKey<K,V>( this Dictionary<K, V> self )
	{
		// An empty dictionary gives default(K) since MoveNext fails and Current is not checked.
		Dictionary<K, V>.KeyCollection.Enumerator	e = self.Keys.GetEnumerator();
		e.MoveNext();
		return e.Current;
	}

    public static IEnumerator<TValue> RandomValues<TKey, TValue>(
                                        this Dictionary<TKey, TValue> dict)
    {
        var _enumerable = RandomValueEnumerable(dict);

        // The iterator block never returns null, so the caller always gets an enumerator.
        return _enumerable == null ? null : _enumerable.GetEnumerator();
    }

    private static IEnumerable<TValue> RandomValueEnumerable<TKey, TValue>(
                                        Dictionary<TKey, TValue> dict)
    {
        // Values are a snapshot, so later dictionary edits are not seen by the enumerator.
        Random rand = new System.Random();
        List<TValue> values = dict.Values.ToList();
        int size = dict.Count;
        if (size <= 0)
            yield break;
        // The sequence is endless, so callers must stop pulling; an empty dictionary ends it at
        // once.
        while (true)
        {
            yield return values[rand.Next(size)];
        }
    }

    public delegate bool RemovePredicate<TKey,TValue>( KeyValuePair<TKey,TValue> d );
    
    /// <summary>
    /// Tiptoe through the dictionary, dispatching to the utility predicate, which returns
    /// a boolean of whether the specified kvp is to be removed. Returns the number removed.
    /// </summary>
    public static int           RemoveIf<TKey,TValue>( this Dictionary<TKey,TValue> dict, RemovePredicate<TKey,TValue> proc )
    {
		// Keys are gathered first because removing while enumerating a Dictionary throws.
		List<TKey> toRemove = new List<TKey>();

		foreach( KeyValuePair<TKey, TValue> kvp in dict )
		{
			if( proc( kvp ) )
				toRemove.Add( kvp.Key );
		}

		foreach( TKey k in toRemove )
			dict.Remove( k );

		return toRemove.Count;
    }
    
    public static string           ToDebugString<TKey, TValue>( this IDictionary<TKey, TValue> dictionary )
    {
        var sb = new StringBuilder();
        
        sb.Append( dictionary.ToString() );
        sb.Append("{\n");

        foreach( var kvp in dictionary )
        {
            // A null value throws here from ToString.
            sb.Append( kvp.Key.ToString() );
            sb.Append("=");
            sb.Append( kvp.Value.ToString() );
            sb.Append("\n");
        }
        
        sb.Append("}");
        
        return sb.ToString();
    }
    
    public static string           ToSavableString<TKey, TValue>(
		this IDictionary<TKey, TValue> dictionary,
		char keyValueDelim = '=',
		char pairDelim = ','
		)
    {
        string ret = string.Empty;

        foreach( var kvp in dictionary )
        {
			// Every pair, the last included, is followed by pairDelim, e.g. "a=1,b=2,"; delimiters
			// inside keys or values are not escaped.
			ret += string.Format(
				"{0}{1}{2}{3}",
				kvp.Key.ToString(),
				keyValueDelim,
				kvp.Value.ToString(),
				pairDelim
				);
        }
        
        return ret;
    }
    
    private static int BinarySearch<T>(IList<T> list, int numKeys, T value)
    {
        if( list == null )
        {
            throw new System.ArgumentNullException("list");
        }
        
        // No keys means index 0, which is also past the end.
        if( numKeys <= 0 )
        {
            return 0;
        }
        
        var comp = Comparer<T>.Default;
        int lower = 0;
        int upper = numKeys - 1;
        
        while (lower < upper)
        {
            int middle = (upper + lower) / 2;
            int comparisonResult = comp.Compare(list[middle], value);
            if (comparisonResult < 0)
            {
                lower = middle + 1;
            }
            else
            {
                upper = middle - 1;
            }
        }
        
        // The loop can stop one short of the first key not below value, so this final check steps
        // past a smaller key.
        if (comp.Compare(list[lower], value) < 0)
        {
            lower++;
        }
        
        return lower;
    }

    /// <summary>
    /// Perform a binary search over the specified (sorted) list for a particular key,
    /// returning the index of the first key that is greater than or equal to
    /// the one specified. The index returned may exceed the number of keys in this
    /// structure, which means no key in this structure is greater than or equal to
    /// the specified key.
    /// 
    /// This is useful when dealing with time: you want the closest preceding tagged time
    /// to a specific time value, so this call can be used to find the first block of time
    /// just prior to a time, by querying with the index one less than what this returns.
    /// </summary>
    public static int           FirstIndexGreaterThanOrEqualTo<T,U>( this SortedList<T,U> sortedList, T key )
    {
        return BinarySearch( sortedList.Keys, sortedList.Count, key );
    }
    
    /// <summary>
    /// The key at the specified index. This is O(1).
    /// </summary>
    public static T           KeyAtIndex<T,U>( this SortedList<T, U> sortedList, int at )
    {
        return sortedList.Keys[ at ];
    }

    public static bool        FirstKeyGreaterThanOrEqualTo<T,U>( this SortedList<T,U> sortedList, T key, out T outKey )
    {
        IList<T> keys = sortedList.Keys;
        int ikey = BinarySearch( keys, sortedList.Count, key );
        
        // An index equal to Count means every key is smaller than the one asked for.
        if( ikey < sortedList.Count )
        {
            outKey = keys[ ikey ];
            return true;
        }
        
        outKey = default(T);
        return false;
    }
}
