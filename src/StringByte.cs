/*
 * Converts between bytes and a two-character text form. Each byte becomes a count of 32s and a
 * remainder, each written as one of the characters 0-9 and a-w, which stand for values 0 to 32.
 * fullConversion joins the pairs for a whole array, and fullConversionToByte splits a string back
 * into pairs. givenTheByte and givenTheString do the per-byte step, and intToString and
 * stringToInt do the per-character step.
 */
using UnityEngine;

public static class StringByte {
	
	public static byte[] fullConversionToByte(string theS) {
		// Integer division already floors, so a 5-character string yields 2 bytes and its last
		// character is ignored; an empty string gives an empty array.
		int newSize = Mathf.FloorToInt(theS.Length/2);
		int sizeUsing = newSize * 2;
		byte[] answer = new byte[newSize];
		// i runs 0, 2, 4 and so on up to sizeUsing-2, covering every complete pair.
		for(int i = 0; i < sizeUsing-1; i+=2) {
			string soFar = theS.Substring(i,2);
			answer[i/2] = givenTheString(soFar);
		}
		return answer;
	}
	
	public static string fullConversion(byte[] theBA) {
		string returning = string.Empty;
		for(int i = 0; i < theBA.Length; i++) {
			// Each byte adds exactly two characters, so the output is twice the array length.
			returning += givenTheByte(theBA[i]);
		}
		return returning;
	}
	
	public static byte givenTheString(string theS) {
		string first = string.Empty + theS[0];
		string second = string.Empty + theS[1];
		int firstInt = stringToInt(first);
		int secondInt = stringToInt(second);
		// The pair "7v" gives 7*32 + 31 = 255 and "1w" gives 32 + 32 = 64; characters outside 0-9
		// and a-w read as 0.
		int answer = firstInt * 32 + secondInt;
		// Pairs such as "ww" (32*32 + 32) exceed a byte and are clamped to 255.
		if(answer >255) { answer = 255; }
		// The low byte of the little- or big-endian int is taken as bytes[0]; after the clamp the
		// value fits in one byte.
		byte[] bytes = System.BitConverter.GetBytes(answer);
		return bytes[0];
	}
	
	public static string givenTheByte(byte theB) {
		int thirtyTwos = 0;
		int remainder = theB;
		// The test is strictly greater than 32, so for bytes above 32 the remainder ends in 1..32:
		// 64 becomes 1 and 32, written "1w" and not "20"; 32 stays "0w" and 0 is "00".
		while(remainder > 32) {
			remainder -=32;
			thirtyTwos++;
		}
		return intToString(thirtyTwos) + intToString(remainder);
	}
	
	public static string intToString(int whatIn) {
		// Values outside 0 to 32 fall through to "0"; givenTheByte only passes 0 to 7 for the
		// count and 0 to 32 for the remainder.
		if(whatIn == 0) {return "0";}
		if(whatIn == 1) {return "1";}
		if(whatIn == 2) {return "2";}
		if(whatIn == 3) {return "3";}
		if(whatIn == 4) {return "4";}
		if(whatIn == 5) {return "5";}
		if(whatIn == 6) {return "6";}
		if(whatIn == 7) {return "7";}
		if(whatIn == 8) {return "8";}
		if(whatIn == 9) {return "9";}
		if(whatIn == 10) {return "a";}
		if(whatIn == 11) {return "b";}
		if(whatIn == 12) {return "c";}
		if(whatIn == 13) {return "d";}
		if(whatIn == 14) {return "e";}
		if(whatIn == 15) {return "f";}
		if(whatIn == 16) {return "g";}
		if(whatIn == 17) {return "h";}
		if(whatIn == 18) {return "i";}
		if(whatIn == 19) {return "j";}
		if(whatIn == 20) {return "k";}
		if(whatIn == 21) {return "l";}
		if(whatIn == 22) {return "m";}
		if(whatIn == 23) {return "n";}
		if(whatIn == 24) {return "o";}
		if(whatIn == 25) {return "p";}
		if(whatIn == 26) {return "q";}
		if(whatIn == 27) {return "r";}
		if(whatIn == 28) {return "s";}
		if(whatIn == 29) {return "t";}
		if(whatIn == 30) {return "u";}
		if(whatIn == 31) {return "v";}
		if(whatIn == 32) {return "w";}
		return "0";
	}
	
	public static int stringToInt(string whatIn) {
		// The comparison is exact and case-sensitive, so "A" or "x" read as 0.
		if(whatIn == "0") {return 0;}
		if(whatIn == "1") {return 1;}
		if(whatIn == "2") {return 2;}
		if(whatIn == "3") {return 3;}
		if(whatIn == "4") {return 4;}
		if(whatIn == "5") {return 5;}
		if(whatIn == "6") {return 6;}
		if(whatIn == "7") {return 7;}
		if(whatIn == "8") {return 8;}
		if(whatIn == "9") {return 9;}
		if(whatIn == "a") {return 10;}
		if(whatIn == "b") {return 11;}
		if(whatIn == "c") {return 12;}
		if(whatIn == "d") {return 13;}
		if(whatIn == "e") {return 14;}
		if(whatIn == "f") {return 15;}
		if(whatIn == "g") {return 16;}
		if(whatIn == "h") {return 17;}
		if(whatIn == "i") {return 18;}
		if(whatIn == "j") {return 19;}
		if(whatIn == "k") {return 20;}
		if(whatIn == "l") {return 21;}
		if(whatIn == "m") {return 22;}
		if(whatIn == "n") {return 23;}
		if(whatIn == "o") {return 24;}
		if(whatIn == "p") {return 25;}
		if(whatIn == "q") {return 26;}
		if(whatIn == "r") {return 27;}
		if(whatIn == "s") {return 28;}
		if(whatIn == "t") {return 29;}
		if(whatIn == "u") {return 30;}
		if(whatIn == "v") {return 31;}
		if(whatIn == "w") {return 32;}
		return 0;
	}
}
