/*
 * Names four symmetric cipher families that can be chosen for encryption.
 */
namespace DanaToAmoozyar2.Encryption
{
    public enum EncryptionAlgorithm
    {
        DES,
        Rc2,
        Rijndael,
        TripleDes
    }
}
