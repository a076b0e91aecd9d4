// Stand-in for the ADOX interop enums the code uses (ADOX is COM; Mono has no COM). ADOX's values.
namespace ADOX
{
	public enum DataTypeEnum
	{
		adEmpty = 0,
		adSmallInt = 2,
		adInteger = 3,
		adSingle = 4,
		adDouble = 5,
		adCurrency = 6,
		adDate = 7,
		adBSTR = 8,
		adBoolean = 11,
		adVariant = 12,
		adUnsignedTinyInt = 17,
		adGUID = 72,
		adNumeric = 131,
		adVarWChar = 202,
		adLongVarWChar = 203,
		adVarBinary = 204,
		adLongVarBinary = 205
	}

	public enum KeyTypeEnum
	{
		adKeyPrimary = 1,
		adKeyForeign = 2,
		adKeyUnique = 3
	}

	public enum RuleEnum
	{
		adRINone = 0,
		adRICascade = 1,
		adRISetNull = 2,
		adRISetDefault = 3
	}
}
