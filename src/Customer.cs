using System.ComponentModel;
using NHibernate.Mapping.Attributes;
using Spring.Objects.Factory.Attributes;
namespace NHibernateStudy {
    /// <summary>
    /// 客户表。
    /// </summary>
    /// <remarks>
    /// 为了程序中自动生成表单方便，属性上的DisplayName直接使用中文
    /// </remarks>
    [DisplayName("客户")]
    [Class(Table = "Customers",
        NameType = typeof(Customer))]
    public class Customer : DomainModel {
        /// <summary>
        /// 初始化 Customer 类的新实例。
        /// </summary>
        /// <remarks>
        /// NHibernate获取对象时需要默认构造函数。
        /// </remarks>
        public Customer() {}

        /// <summary>
        /// 获取或设置客户编号。
        /// </summary>
        [Id(Name = "ID", Column = "CustomerID")]
        [DisplayName("编号")]
        [Generator(1, Class = "assigned")]
        public virtual string ID { get; set; }

        /// <summary>
        /// 获取或设置客户公司名称。
        /// </summary>
        [DisplayName("公司名称")]
        [Required]
        [Property]
        public virtual string CompanyName { get; set; }

        /// <summary>
        /// 获取或设置客户联系人姓名。
        /// </summary>
        [Property]
        [DisplayName("联系人")]
        public virtual string ContactName { get; set; }

        /// <summary>
        /// 获取或设置客户联系人职位。
        /// </summary>
        [DisplayName("联系人职位")]
        [Property]
        public virtual string ContactTitle { get; set; }

        /// <summary>
        /// 获取或设置客户地址。
        /// </summary>
        [DisplayName("住址")]
        [Property]
        public virtual string Address { get; set; }

        /// <summary>
        /// 获取或设置客户城市。
        /// </summary>
        [Property]
        [DisplayName("城市")]
        public virtual string City { get; set; }

        /// <summary>
        /// 获取或设置客户地区。
        /// </summary>
        [Property]
        [DisplayName("地区")]
        public virtual string Region { get; set; }

        /// <summary>
        /// 获取或设置客户邮政编码。
        /// </summary>
        [Property]
        [DisplayName("邮政编码")]
        public virtual string PostalCode { get; set; }

        /// <summary>
        /// 获取或设置客户国家。
        /// </summary>
        [Property]
        [DisplayName("国家")]
        public virtual string Country { get; set; }

        /// <summary>
        /// 获取或设置客户固定电话。
        /// </summary>
        [Property]
        [DisplayName("电话")]
        public virtual string Phone { get; set; }

        /// <summary>
        /// 获取或设置客户传真号码。
        /// </summary>
        [Property]
        [DisplayName("传真")]
        public virtual string Fax { get; set; }

        /// <summary>
        /// 公司名称+联系人
        /// </summary>
        public override string ToString() {
            // Company and contact names are joined with no separator, and a null part adds nothing
            // to the result.
            return this.CompanyName + this.ContactName;
        }
    }
}
