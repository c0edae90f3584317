/*
 * Decodes DEFLATE Huffman codes through one flat short array: a 512-entry table indexed by the
 * next 9 input bits, plus subtables for codes longer than 9 bits. Each entry packs symbol << 4
 * with the code length. For a long-code prefix it instead packs a negated subtable offset << 4
 * with the longest length under that prefix. The static constructor builds the fixed
 * literal/length and distance trees. GetSymbol peeks bits from a StreamManipulator, looks up the
 * entry and drops only the bits the code used.
 */
namespace ICSharpCode.SharpZipLib.Zip.Compression
{
	using System;
	using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

	/// <summary>
	/// Huffman tree used for inflation
	/// </summary>
	public class InflaterHuffmanTree
	{
		private const  int MAX_BITLEN                                      = 15;
		private short  []tree;

		/// <summary>
		/// Literal length tree
		/// </summary>
		public static  InflaterHuffmanTree defLitLenTree, defDistTree;

		static InflaterHuffmanTree()
		{
			try
			{
				int idx;
				byte[] codeLengths = new byte[288];

				// Fixed literal/length code lengths as DEFLATE defines them: symbols 0-143 use 8
				// bits, 144-255 use 9, 256-279 use 7, and 280-287 use 8.
				for(idx = 0;  idx < 144; )
				{
					codeLengths[idx++] = 8;
				}

				for (;  idx < 256; )
				{
					codeLengths[idx++] = 9;
				}

				for (;  idx < 280; )
				{
					codeLengths[idx++] = 7;
				}

				for (;  idx < 288; )
				{
					codeLengths[idx++] = 8;
				}
				defLitLenTree = new InflaterHuffmanTree(codeLengths);

				codeLengths = new byte[32];
				idx = 0;
				// All 32 fixed distance codes are 5 bits long.
				while (idx < 32)
					codeLengths[idx++] = 5;
				
				defDistTree = new InflaterHuffmanTree(codeLengths);
			}
			catch (Exception)
			{
				throw new SharpZipBaseException("InflaterHuffmanTree: static tree length illegal");
			}
		}

		/// <summary>
		/// Constructor - create a tree given the bit lengths
		/// </summary>
		public InflaterHuffmanTree(byte[] codeLengths)
		{
			BuildTree(codeLengths);
		}
		 
		private void BuildTree(byte[] codeLengths)
		{
			int[] blCount = new int[MAX_BITLEN + 1];
			int[] nextCode = new int[MAX_BITLEN + 1];
			int treeSize;
			int idx;
			
			// run over the array of byte code lengths
			for (idx = 0; idx < codeLengths.Length; idx++)
			{
				int length = codeLengths[idx];
				// A zero length marks the symbol as unused, so it gets no code.
				if (length > 0)
					blCount[length]++;
			}
			
			// calcuate next code
			int code = 0;
			
			// 512 = ( 15 + 1)  * 32
            treeSize = 512;
			int i;
			for (i = 1; i <= MAX_BITLEN; i++)
			{
				nextCode[i] = code;
				// Codes are kept left-aligned in 16 bits. In the fixed tree, 24 codes of length 7
				// add 24 << 9 = 0x3000, so nextCode[8] is 0x3000, which is the 8-bit code
				// 00110000.
				code += blCount[i] << (16 - i);
				// Codes of 10 or more bits need subtables. Each 9-bit prefix (mask 0x1ff80) in
				// this length's range adds 1 << (i - 9) entries, which is what (end - start) >>
				// (16 - i) counts.
				if (i >= 10)
				{
                    int start = nextCode[i] & 0x1ff80;
                    int end = code & 0x1ff80;
					treeSize += (end - start) >> (16 - i);
				}
			}
			
			tree = new short[treeSize];
			int bits = 9;
			int mask1 = (1 << bits) - 1;
			int pos = 512;

			// Long lengths are walked from 15 down, so a prefix shared by two lengths is claimed
			// first by the longer one and its subtable is sized for it. Sizes come in decreasing
			// powers of two starting at 512, so each subtable starts at a multiple of its size,
			// which lets lookups use OR instead of addition.
			for (i = MAX_BITLEN; i >= 10; i--)
            {
                int end = code & 0x1ff80;

                code -= blCount[i] << 16 - i;
                int start = code & 0x1ff80;
                for (int ii = start; ii < end; ii += 1 << 7)
                {
                    // BitReverse puts the code into stream order, since DEFLATE sends Huffman
                    // codes most significant bit first inside a bit stream read least significant
                    // bit first.
                    tree[(int)DeflaterHuffman.BitReverse(ii)] = (short)((-pos << 4) | i);
                    pos += 1 << i - 9;
                }
            }

            for (int ch = 0; ch < codeLengths.Length; ch++)
            {
                int len = (int)codeLengths[ch];
                if (len != 0)
                {
                    code = nextCode[len];
                    int length = len;
                    int revcode = DeflaterHuffman.BitReverse(code);
                    // A code of len bits fills every 9-bit index whose low len bits match it; a
                    // 7-bit code, for example, fills 512 / 128 = 4 entries.
                    if (len <= 9)
                    {
                        do
                        {
                            tree[revcode] = (short)((ch << 4) | length);
                            revcode += 1 << length;
                        }
                        while (revcode < 512);
                    }
                    else
                    {
                        // A longer code finds its subtable through the primary entry for its low 9
                        // bits, then fills that subtable the same way, indexed by the bits above
                        // the first 9.
                        int subTree = (int)tree[revcode & mask1];
                        int treeLen = 1 << (subTree & 15);
                        subTree = -(subTree >> 4);
                        do
                        {
                            tree[subTree | (revcode >> 9)] = (short)((ch << 4) | length);
                            revcode += 1 << length;
                        }
                        while (revcode < treeLen);
                    }
                    // Advances to the next left-aligned code of this length.
                    nextCode[len] = code + (1 << (16 - len));
                }
            }

        }

		/// <summary>
		/// reads the next symbol from input.  The symbol is encoded using the
		/// huffman tree.
		/// </summary>
		/// <param name="input">input the input source.</param>
		/// <returns> 
		/// the next symbol. </returns>
		/// <exception cref="System.IO.IOException">
		/// if it couldn't read the next symbol.
		/// </exception>
        public int GetSymbol(StreamManipulator input)
        {
            int lookahead, symbol, subtree, bitlen;
            // PeekBits returns a negative value when fewer than 9 bits are buffered; that case is
            // handled in the final branch.
            if ((lookahead = input.PeekBits(9)) >= 0)
            {
                short s = tree[lookahead];

                symbol = s;
                if (s >= 0)
                {

                    input.DropBits(symbol & 15);
                    return symbol >> 4;
                }
                else
                {
                    // For a negative entry, bits 4 and up give the subtable offset and the low 4
                    // bits give the number of bits to peek.
                    subtree = -(symbol >> 4);
                    bitlen = symbol & 15;
                    if ((lookahead = input.PeekBits(bitlen)) >= 0)
                    {
                        symbol = tree[subtree | (lookahead >> 9)];
                        input.DropBits(symbol & 15);
                        return symbol >> 4;
                    }
                    else
                    {
                        // Near the end of input, decode with the bits that remain and succeed only
                        // if the code found is no longer than those bits.
                        int avail = input.AvailableBits;
                        lookahead = input.PeekBits(avail);
                        symbol = tree[subtree | (lookahead >> 9)];
                        if ((symbol & 15) <= avail)
                        {
                            input.DropBits(symbol & 15);
                            return symbol >> 4;
                        }
                        else
                            return -1;
                    }
                }
            }
            else
            {
                int avail = input.AvailableBits;
                lookahead = input.PeekBits(avail);
                symbol = tree[lookahead];
                // Returns -1 without dropping any bits when the input runs short.
                if (symbol >= 0 && (symbol & 15) <= avail)
                {
                    input.DropBits(symbol & 15);
                    return symbol >> 4;
                }
                else
                    return -1;
            }
        }
	}
}
