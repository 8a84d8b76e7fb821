/*
 * A traveller on a booking; Name joins the first and last name with a space.
 */
namespace Calnenor.SYROREL.Core.Models
{
    public class Traveller
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name => $"{FirstName} {LastName}";
    }
}
