/// <summary>
/// Runs the ARC4 stream cipher on byte ranges, keeping separate static encode and decode states.
/// Init must be called first; it builds both states from the same 256-byte key, so the two
/// keystreams start out identical. Encode and Decode each advance only their own state, so data
/// decodes correctly only when it is decoded in the same byte order and lengths in which it was
/// encoded. crypt mixes the state array, picks a keystream byte and XORs it into the output at the
/// given offsets. It always returns 0 and does no bounds checks beyond the arrays' own.
/// </summary>
public class arc4
{
    /* Context structure for ARC4 */
    class context
    {
        public int x, y;					/* ARC4's "i" and "j" */
        public byte[] m = new byte[256];	/* ARC4's state array */
    }

    static context EncodeContext = new context();
    static context DecodeContext = new context();

    /* Set up ARC4's state array using the supplied key */

    static void setup(context ctx, byte[] key, uint keylen)
    {
        int i, j, t;
        uint keyindex;
        byte[] m;

        ctx.x = 0;
        ctx.y = 0;
        m = ctx.m;

        for (i = 0; i < 256; i++)
            m[i] = (byte)i;

        j = 0;
        keyindex = 0;
        for (i = 0; i < 256; i++)
        {
            if (keyindex >= keylen)
                keyindex = 0;

            t = m[i];
            j = (j + t + key[keyindex]) & 0xff;
            m[i] = m[j];
            m[j] = (byte)t;

            keyindex++;
        }
    }

    static int crypt(context ctx, uint length, byte[] input, int iOffset, byte[] output,int oOffset)
    {
        int i, x, y, t, xorIndex;
        byte[] m;
        uint inputIndex;

        x = ctx.x;
        y = ctx.y;
        m = ctx.m;

        for (inputIndex = 0; inputIndex < length; inputIndex++)
        {
            x = (x + 1) & 0xff;
            i = m[x];
            y = (y + i) & 0xff;
            t = m[y];
            m[x] = (byte)t;
            m[y] = (byte)i;
            xorIndex = (i + t) & 0xff;
            output[inputIndex+oOffset] = (byte)(input[inputIndex+iOffset] ^ m[xorIndex]);
        }

        ctx.x = x;
        ctx.y = y;

        return (0);
    }


    /**
 *
 *  Application Programming Interface
 *
 */

    /* Setup key */
    static public void Init()
    {
        byte[] struseKey = new byte[256];

        for (int i = 0; i < 256; i++)
            struseKey[i] = 0;

        setup(EncodeContext, struseKey, 256);
        setup(DecodeContext, struseKey, 256);
    }

    /* Encrypt plain text */
    static public int Encode(byte[] input, int iOffset, byte[] output, int oOffset, uint length)
    {
        return crypt(EncodeContext, length, input, iOffset, output, oOffset);
    }


    /* Decrypt plain text */
    static public int Decode(byte[] input, int iOffset, byte[] output, int oOffset, uint length)
    {
        return crypt(DecodeContext, length, input, iOffset, output, oOffset);
    }

}
