using UnityEngine;

namespace ixbeZa
{
	// static class for PaintTools
	public static class PaintTools
	{
		// function for clamping brush size
		public static int ClampBrushInt( int value, int brushSize, int max )
		{
			// brushSize is the lower bound and is checked first. If it exceeds max, small values
			// still return brushSize.
			if( value < brushSize )
				return brushSize;
			if( value > max )
				return max;

			return value;
		}

		// Lerp between two values (from, to, current value)
		public static byte LerpByte( byte from, int to, int value )
		{
			// Values outside the range saturate to 0 or 255.
			if( from < to )
			{
				if( value < from )
					return 0;
				if( value > to )
					return 255;
				return (byte)( (value - from) * 255 / (to - from) ); // normal
			}
			
			if( from <= to )
				return 0;
			if( value < to )
				return 255;
			if( value > from )
				return 0;
			return  (byte)( 255 - (value - to) * 255 / (from - to) ); // reverse
			
		}
	}
}
