/*
 * Holds one static Hashtable that the whole assembly can reach.
 */
using System.Resources;
using System.Collections;

internal class Resources {

	internal static Hashtable resourceTable;

}
