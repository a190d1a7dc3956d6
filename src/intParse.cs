public static class intParse {
	// Reads the digits without culture.
	public static int ParseFast (string value) {
		int result = 0;
		foreach (char digit in value) {
			result = result * 10 + (digit - '0');
		}
		return result;
	}
}
