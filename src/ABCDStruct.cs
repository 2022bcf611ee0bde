/*
 * Holds four unsigned 32-bit values, A to D, laid out sequentially in declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

[StructLayout(LayoutKind.Sequential)]
internal struct ABCDStruct
{
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
