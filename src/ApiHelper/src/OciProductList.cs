using System;

namespace LanroLor.Mellelor.ApiHelper
{
    public class OciProductList
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public OciProductList()
        {
            // Strings and Products start empty rather than null; ApiKey is not set here and stays
            // null.
            UserName = "";
            Password = "";
            CustomerId = "";
            Products = new Product[] { };
        }

        /// <summary>
        /// ApiKey
        /// </summary>
        public string ApiKey { get; set; }
        /// <summary>
        /// Username (usually e-mail address) of the user who will be the authorized buyer.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// Password of the user who will be the authorized buyer.
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Customer identifier for the user who will be the authorized buyer.
        /// </summary>
        public string CustomerId { get; set; }
        /// <summary>
        /// Array that contains list of products.
        /// </summary>
        public Product[] Products { get; set; }

        /// <summary>
        /// Id stays null and both quantities zero until set; Quantity counts sales units and may be
        /// fractional, VphQuantity counts whole packaging units.
        /// </summary>
        public class Product 
        {
            public Product()
            {
            }
            /// <summary>
            /// Product identifier.
            /// </summary>
            public string Id { get; set; }
            /// <summary>
            /// Quantity of SalesUnits.
            /// </summary>
            public decimal Quantity { get; set; }
            /// <summary>
            /// Quantity of PackagingUnits.
            /// </summary>
            public int VphQuantity { get; set; }
        }
    }
}
