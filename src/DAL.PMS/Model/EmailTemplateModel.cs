/*
 * Flat model of an email template: names, a type code, subject and body, a default flag, and
 * optional subject-append, general type and job type codes.
 */
namespace DAL.PMS.Model
{
    public class EmailTemplateModel
    {
        public int EmailTemplateCode { get; set; }
        public string? Name { get; set; }
        public string? Arabic_Name { get; set; }
        public int EmailTemplateTypeCode { get; set; }
        public string? Subject { get; set; }
        public string? Body { get; set; }
        public bool IsDefault { get; set; }
        public int? SubjectAppendCode { get; set; }
        public byte? GeneralTypeCode { get; set; }
        public int? JobTypeCode { get; set; }
    }
}
