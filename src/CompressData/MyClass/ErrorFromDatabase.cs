/*
 * Plain holder pairing two strings, Radif and DecError, with no behavior.
 */
namespace CompressData.MyClass
{
    public class ErrorFromDatabase
    {
        public string Radif { get; set; }
        public string DecError { get; set; }
    }
}
