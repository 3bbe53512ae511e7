/*
 * Holds a company's name, address and phone as settable properties.
 */
namespace Esta14
{
    class cCompany
    {
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyPhone { get; set; }
    }
}
