namespace ZENTANOR.T3ptToRevit
{
}
