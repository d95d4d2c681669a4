using System;

namespace SolleLio.Security
{
	/// <summary>
	/// What the security providers throw on error.
	/// </summary>
	public class ConnectException : Exception
	{
	}

	/// <summary>
	/// Data that fails its checks: a wrong HMAC or padding, or data that ends too early.
	/// </summary>
	public class IncorrectDataException : ConnectException
	{
	}

	/// <summary>
	/// A modular reduction with no modulus, or with a value too long for it.
	/// </summary>
	public class ModuloArithmeticException : ArithmeticException
	{
	}

	/// <summary>
	/// A negative length or count given to a big number.
	/// </summary>
	public class PositiveBigIntegerException : ArithmeticException
	{
	}
}
