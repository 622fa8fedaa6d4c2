// The C integer type names the protocol files use.
global using BYTE = System.Byte;
global using WORD = System.UInt16;
global using DWORD = System.UInt32;
global using INT32 = System.Int32;
