/*
 * Holds the six settings of a password rule as settable properties. The constructor takes them in
 * the order ToString writes them, and nothing here checks them against each other or against a
 * password.
 */
namespace GenericFramework
{
    public class PasswordPolicy
    {
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        public int NumberCount { get; set; }
        public int SymbolCount { get; set; }
        public int NumberSymbolCount { get; set; }
        public bool LowerUpperCase { get; set; }

        public PasswordPolicy(int minLength, int maxLength, int numberCount, int symbolCount, int numberSymbolCount,
            bool lowerUpperCase)
        {
            MinLength = minLength;
            MaxLength = maxLength;
            NumberCount = numberCount;
            SymbolCount = symbolCount;
            NumberSymbolCount = numberSymbolCount;
            LowerUpperCase = lowerUpperCase;
        }

        public override string ToString()
        {
            // Example output: 8,20,1,1,0,True; the bool prints as True or False.
            return MinLength + "," + MaxLength + "," + NumberCount + "," + SymbolCount + "," + NumberSymbolCount + "," + LowerUpperCase;
        }
    }
}
