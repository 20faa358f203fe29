// Mixes the blurred bloom (slot 0) over the scene (slot 1), each adjusted by its saturation
// and intensity: slots hold BloomIntensity, BaseIntensity, BloomSaturation, BaseSaturation.
uniform vec4 ps_uniforms_vec4[4];
uniform sampler2D BloomSampler;
uniform sampler2D BaseSampler;
varying vec4 vTexCoord0;

vec4 AdjustSaturation(vec4 c, float saturation)
{
    float grey = dot(c.rgb, vec3(0.3, 0.59, 0.11));
    return mix(vec4(grey), c, saturation);
}

void main()
{
    vec4 bloom = AdjustSaturation(texture2D(BloomSampler, vTexCoord0.xy), ps_uniforms_vec4[2].x) * ps_uniforms_vec4[0].x;
    vec4 base = AdjustSaturation(texture2D(BaseSampler, vTexCoord0.xy), ps_uniforms_vec4[3].x) * ps_uniforms_vec4[1].x;
    base *= 1.0 - clamp(bloom, 0.0, 1.0);
    gl_FragColor = base + bloom;
}
