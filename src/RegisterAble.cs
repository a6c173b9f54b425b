/*
 * Declares an empty generic class with key and value type parameters.
 */
using System;
public class RegisterAble<KeyType, ValueType>
{
}
