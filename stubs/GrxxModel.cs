// Stand-in for the HIS maker's ZnHisInterface.SfClass.GrxxModel: the insured person handed to the charging module.
using System;

namespace ZnHisInterface.SfClass
{
    public class GrxxModel
    {
        public string ylzh, jykh, xm, xb, sfzh, dz, fksf;
        public DateTime csrq;
    }
}
