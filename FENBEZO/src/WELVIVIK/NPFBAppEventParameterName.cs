/*
 * String keys for analytics app event parameters, each with a note on what its value describes.
 */
using System;

namespace WELVIVIK
{
    /// <summary>
    /// The keys are const, so their values are copied into calling code at compile time, and
    /// callers must be rebuilt to pick up a changed value.
    /// </summary>
    public class NPFBAppEventParameterName
    {

        // Parameter names
        public const String PaymentInfoAvailable = "fb_payment_info_available"; // Indicates whether payment info is available for an AddPaymentInfo event.
        public const String NumItems = "fb_num_items"; // Indicates how many items a person is purchasing.
        public const String RegistrationMethod = "fb_registration_method"; // A string indicating how a person signed up for an app.
        public const String Success = "fb_success"; // Indicates whether a completed registration was successful or not.
        public const String SearchString = "fb_search_string"; // Indicates what a person searched for.
        public const String MaxRatingValue = "fb_max_rating_value"; // Indicates the maximum value that a person could have given when rating an item.
        public const String ContentType = "fb_content_type"; // Use to express the type of content or product being displayed.
        public const String ContentID = "fb_content_id"; // Use to express an ID for the product or content being used.
        public const String Currency = "fb_currency"; // Use to express the currency being used for the action.
        public const String Level = "fb_level"; // Use to express a level being used or being acheived.
        public const String Description = "fb_description"; // Used to express a description associated with an action.
    }
}
