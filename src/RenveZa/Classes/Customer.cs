namespace RenveZa.Classes
{
    /// <summary>
    /// A customer of the current dataset, with the contact details that the export and the
    /// reports use.
    /// </summary>
    public class Customer
    {
        public string Code { get; set; }
        public string CellPhone { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        public bool IsInactive { get; set; }
        public string PostalAddress1 { get; set; }
        public string PostalAddress2 { get; set; }
        public string PostalAddress3 { get; set; }
        public string PostalAddress4 { get; set; }
        public string PostalAddress5 { get; set; }
        public string TPNAccReference { get; set; }
    }
}
