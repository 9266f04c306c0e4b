/*
 * Carries a system message with id, title and text, and a priority typed as the MessagePriority
 * enum.
 */
using Jaldalia.Business.Global.Enumerators;

namespace Jaldalia.Business.Models.BusinessModels
{
public class SystemMessage
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public MessagePriority MessagePriorityId { get; set; }
    }
}
