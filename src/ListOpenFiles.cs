/*
 * Neither method inspects anything; the count method returns -1.
 */
using UnityEngine;

public static class ListOpenFiles
{
    public static void listOpenFileHandles()
    {
    }
	
    public static int countOpenFileDescriptors()
    {
		return - 1;
    }
}
