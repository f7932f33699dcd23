/*
 * GS1 data kinds, each member annotated with the Application Identifier (AI) it stands for.
 * Members have no explicit values, so each is numbered by position from 0, and the AI in a comment
 * is never its value: GTIN is 1, not 01, and Expiry_Date is 9, not 17. Adding, removing or
 * reordering a member shifts every later number, which changes what any stored or serialized
 * integer means.
 */
namespace Galdetia.Common.Constants
{
    /// <summary>
    /// The default of an unset field is 0, which is Shipping_Container_Code, not NONE. Code that
    /// needs a "no kind yet" value must assign NONE explicitly.
    /// </summary>
    public enum GS1TypeEnum
    {
        // GS1 Format -> AI(2 ) =>  Application Identifier
        Shipping_Container_Code,                        //Serial Shipping Container Code - SSCC    (00) => In App: SSCC, ContainerNumber
        /// <summary>
        /// GTIN is position 1; its annotation shows that this one member covers EAN numbers as
        /// well.
        /// </summary>
        GTIN,                                           //Global Trading Item Number               (01) => GTIN or EAN
        No_of_Items,                                    //(02)
        /// <summary>
        /// Batch_Number is 3 while its AI is 10, so casting an AI number to this enum gives the
        /// wrong member: casting 10 yields Product_Model.
        /// </summary>
        Batch_Number,                                   //Batch_Lot                                (10) => Batch,LotNumber
        Production_Date,                                //(11)
        Due_Date,                                       //(12)
        Packing_Date,                                   //(13)
        Best_Before_Date,                               //(15)
        Sell_By_Date,                                   //(16)
        Expiry_Date,                                    //(17)
        Product_Model,                                  //Product_Model Variant                    (20)
        Serial_Number,                                  //Product_Serial Number                    (21) =>  SerialNumber
        HIBCC_Number,                                   //Health Industry Business Comm.Council(22) 
        Lot_Number_N,                                   //Product_Number_N                         (23)
        Additional_Product_Number,                      //(240)
        Customer_Part_Number,                           //Customer Part Number                     (241)  =>  CustomerItem
        Made_to_Order_Variation_No,                     //Made to Order (MTO) Variation Number     (242)
        Integrated_Serial_Number,                       //(250)
        Source_Entity,                                  //(251)
        Global_Doc_Idendifier,                          //(253)
        GLN_Extension_Component,                        //(254)
        Global_Coupon_Number_GCN,                       //Global Coupon Number                     (255)
        Amount_In_Parts,                                //Preferably AI 37 usably over AI 30      (30)
        /// <summary>
        /// From here the annotations are four-digit AIs, each member naming one measure and unit,
        /// such as kilograms or pounds. The value is still the position:
        /// Product_Net_Weight_Kilogram is 23.
        /// </summary>
        Product_Net_Weight_Kilogram,                    //Kilogram Product Net Weight              (3100)
        Product_Length_Meter,                           //Product Length(Meter, Feet, Inches)      (3101)
        Product_Width_Meter,                            //Product Width(Meter, Feet, Inches)       (3102)
        Product_Heigth_Meter,                           //Product Heigth(Meter, Feet, Inches)      (3103)
        Product_Surface_Square_Meter,                   //Product Surface Square(Meter, Feet, Inches)  (3104)
        Product_Net_Volume_Liters,                      //(3105)
        Product_Net_Volume_CubicMeters,                 //(3106)
        Product_Net_Weight_Pounds,                      //(3200)
        Product_Length_Inches,                          //(3201)
        Product_Length_Feet,                            //(3202)
        Product_Length_Yards,                           //(3203)
        Product_Width_Inches,                           //(3204)
        Product_Width_Feet,                             //(3205)
        Product_Width_Yards,                            //(3206)
        Product_Heigth_Inches,                          //(3207)
        Product_Heigth_Feet,                            //(3208)
        Product_Heigth_Yards,                           //(3209)
        Container_Gross_Weight_Kilogram,                //(3300)
        Container_Length_Meter,                         //(3301)
        Container_Width_Meter,                          //(3302)
        Container_Heigth_Meter,                         //(3303)
        Container_Surface_Square_Meter,                 //(3304)
        Container_Gross_Volume_Liters,                  //(3305)
        Container_Gross_Volume_Cubic_Meters,            //(3306)
        Container_Kilogram_Per_Square_Meter,            //(3307)
        Container_Gross_Weight_Pounds,                  //(3400)
        Container_Length_Inches,                        //(3401)
        Container_Length_Feet,                          //(3402)
        Container_Length_Yards,                         //(3403)
        Container_Width_Inches,                         //(3404)
        Container_Width_Feet,                           //(3405)
        Container_Width_Yards,                          //(3406)
        Container_Heigth_Inches,                        //(3407)
        Container_Heigth_Feet,                          //(3408)
        Container_Heigth_Yards,                         //(3409)
        Product_Surface_Square_Inches,                  //(3500)
        Product_Surface_Square_Feet,                    //(3501)
        Product_Surface_Square_Yards,                   //(3502)
        Container_Surface_Square_Inches,                //(3503)
        Container_Surface_Square_Feet,                  //(3504)
        Container_Surface_Square_Yards,                 //(3505)
        Net_Weight_Troy_Ounces,                         //(3570)
        Net_Volume_Ounces,                              //(3600)
        Net_Volume_Quarts,                              //(3601)
        Net_Volume_Gallonen,                            //(3602)
        Gross_Volume_Quarts,                            //(3603)
        Gross_Volume_Gallonen,                          //(3604)
        Net_Volume_Cubic_Inches,                        //(3605)
        Net_Volume_Cubic_Feet,                          //(3606)
        Net_Volume_Cubic_Yards,                         //(3607)
        Gross_Volume_Cubic_Inches,                      //(3608)
        Gross_Volume_Cubic_Feet,                        //(3609)
        Gross_Volume_Cubic_Yards,                       //(3610)
        Quantity_In_Parts,                              //(3620)
        Amount_Due_Defined_Valuta_Band,                 //(3900)
        Amount_Due_With_ISO_Valuta_Code,                //(3902)
        Be_Paying_Amount_Defined_Valuta_Band,           //(3910)
        Be_Paying_Amount_With_ISO_Valuta_Code,          //(3912)
        /// <summary>
        /// The 4xx members identify orders, consignments, deliveries and routing;
        /// Customer_PO_Number is 81.
        /// </summary>
        Customer_PO_Number,                             //(400)
        Consignment_Number,                             //(401)
        Delivery_Number,                                //(403)
        Routing_Code,                                   //(420)
        /// <summary>
        /// The six GLN members follow Routing_Code by position, whatever their annotations say, so
        /// their values run from 85 to 90.
        /// </summary>
        EAN_UCC_GlobalLocationNumber_GLN_GoodsRecipient,    //(253)
        EAN_UCC_GlobalLocationNumber_GLN_InvoiceRecipient,  //(254)
        EAN_UCC_GlobalLocationNumber_GLN_Distributor,       //(255)
        EAN_UCC_GlobalLocationNumber_GLN_FinalRecipient,    //(256)
        EAN_UCC_GlobalLocationNumber_GLN_PhysicalLocation,  //(257)
        EAN_UCC_GlobalLocationNumber_GLN_ToBilligParticipant,    //(258)
        /// <summary>
        /// The zip code members, with and without a country code, are 91 and 92; the country
        /// members that follow are 93 to 97.
        /// </summary>
        Zip_Code_Of_Recipient_without_Country_Code,             //(420)
        Zip_Code_Of_Recipient_with_Country_Code,                //(421)
        Country_Origin_ISO3166Format,                   //(422)
        Country_Initial_ISO3166Format,                  //(424)
        Country_Processing_ISO3166Format,               //(425)
        Country_Disassembly_ISO3166Format,              //(426)
        Country_Full_Process_Chain_ISO3166Format,       //(427)
        /// <summary>
        /// The 7xxx and 8xxx members start at 98 with Nato_Stock_Number.
        /// </summary>
        Nato_Stock_Number,                              //(7001)
        UN_ECE_meat_carcasses_and_cuts_classification,  //(7002)
        Expiration_Date_and_Time,                       //(7003)
        Roles_Products,                                 //(7004)
        Serial_Number_For_Mobile_Phones,                 //(8002) => GS1
        Global_Returnable_Asset_Identifier,             //(8003)
        Global_Individual_Asset_Identifier,             //(8004)
        Sales_Price_Per_Unit,                           //(8005)
        Identifikation_Of_A_Product_Component,          //(8006)
        IBAN,                                           //(8007)
        Data_And_Time_Of_Manufacturing,                 //(8008)
        Global_Service_Relation_Number,                 //(8018)
        Number_Bill_Cover_Number,                       //(8110)
        CouponExtendedCode_NSC_offerCcode,              //(8111)
        CouponExtendedCode_NSC_offerCcode_EndOfOfferCode,   //(8112)
        /// <summary>
        /// CouponExtendedCode_NSC stands for an AI range rather than one AI, so several AIs map to
        /// this one member.
        /// </summary>
        CouponExtendedCode_NSC,                             //(8100 - 8112)
        Information_For_Bilateral_Coordinated_Applications,    //(90)
        /// <summary>
        /// Company_Specific likewise covers AIs 91 to 99 with a single member.
        /// </summary>
        Company_Specific,                               //(91 - 99)
        /// <summary>
        /// NONE is the last positional member, 116. New kinds added before it raise its value;
        /// kinds added after it leave its value unchanged.
        /// </summary>
        NONE,                                           //(NONE)                            
        /// <summary>
        /// Unknown is an alias of NONE (116), so the two compare equal and count as one case in a
        /// switch.
        /// </summary>
        Unknown = NONE
    }
}
