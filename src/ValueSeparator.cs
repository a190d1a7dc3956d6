public static class ValueSeparator {
	// Groups the digits by three: "12500" reads "12 500".
	public static string getSeparatedValue (string value) {
		for (int i = value.Length - 3; i > 0; i -= 3) {
			value = value.Insert (i, " ");
		}
		return value;
	}
}
